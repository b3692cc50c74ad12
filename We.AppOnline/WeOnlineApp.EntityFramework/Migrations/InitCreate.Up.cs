/*
 * Builds the first database schema through Entity Framework 6 code-first migrations. Up calls
 * CreateTable once per table, and the migrator turns each call, with its keys, foreign keys and
 * indexes, into SQL Server DDL when this migration is applied. The tables fall into two groups:
 * the Guid-keyed App* tables, and the Sys_, Train_ and Base_ tables, whose keys are bigint, int,
 * nvarchar(128) or Guid. Many in the second group share an audit layout of CreationTime plus
 * nullable bigint user columns such as CreatorUserId and LastModifierUserId. On most of those
 * tables, these user columns are foreign keys to Sys_Users.Id. Column types follow EF6's SQL
 * Server mapping: String becomes nvarchar(n), or nvarchar(max) without a length; unicode: false
 * makes it varchar; Binary without a length is varbinary(max); DateTime is datetime.
 */
using System;
using System.Data.Entity.Migrations;

namespace WeOnlineApp.Migrations
{
    public partial class InitCreate : DbMigration
    {
        /// <summary>
        /// The App* tables' Guid keys are created with identity: true, which on SQL Server makes the
        /// database fill them with newsequentialid() when the insert leaves them empty. The App*
        /// tables get no foreign keys or indexes, so the links between them are kept by
        /// application code alone.
        /// </summary>
        public override void Up()
        {
            // Every descriptive column here, FileSize and Md5 included, is nvarchar(100) text
            // rather than a number or binary value, so sizes compare as strings, where "9" sorts
            // after "10". CreateTime and IsDeleted are NOT NULL with no default, so every insert
            // must supply them. A .NET DateTime.MinValue in CreateTime is rejected, because the
            // datetime type starts in the year 1753.
            CreateTable(
                "dbo.AppAttach",
                c => new
                    {
                        AttachId = c.Guid(nullable: false, identity: true),
                        TableName = c.String(maxLength: 100),
                        TableId = c.Guid(),
                        PhysicalPath = c.String(maxLength: 100),
                        RelativePath = c.String(maxLength: 100),
                        FileSize = c.String(maxLength: 100),
                        FileFullName = c.String(maxLength: 100),
                        FileExtension = c.String(maxLength: 100),
                        FileType = c.String(maxLength: 100),
                        MemoryUnit = c.String(maxLength: 100),
                        Md5 = c.String(maxLength: 100),
                        MimeType = c.String(maxLength: 100),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.AttachId);
            
            // reMark is varbinary(max), so it holds bytes rather than text, and whatever is
            // written there must be turned into bytes by the caller and read back the same way.
            // baoluID and name are capped at 30 characters, far below the 1000-character Extend
            // columns. A longer value makes SQL Server fail the insert or update with a truncation
            // error instead of cutting it. Orders and UserStatus are nullable int, so readers must
            // handle NULL as well as any number.
            CreateTable(
                "dbo.AppBank",
                c => new
                    {
                        BankID = c.Guid(nullable: false, identity: true),
                        baoluID = c.String(maxLength: 30),
                        name = c.String(maxLength: 30),
                        reMark = c.Binary(),
                        Extend1 = c.String(maxLength: 1000),
                        Extend2 = c.String(maxLength: 1000),
                        Extend3 = c.String(maxLength: 1000),
                        OrgID = c.Guid(),
                        OrgPath = c.String(maxLength: 100),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        Orders = c.Int(),
                        UserStatus = c.Int(),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.BankID);
            
            // The table name must be used exactly as spelled here in any query or mapping. Besides
            // its key, the table holds only a nullable BankId, a PersonCode of up to 100
            // characters and two nullable int counts. Nothing makes BankId or PersonCode unique,
            // so two rows with the same pair can coexist. Unlike most App* tables, it has no
            // CreateTime, CreateUserId or IsDeleted.
            CreateTable(
                "dbo.AppBankReleaseConut",
                c => new
                    {
                        BankReleaseCountId = c.Guid(nullable: false, identity: true),
                        BankId = c.Guid(),
                        ReleaseOccupyCount = c.Int(),
                        PersonCode = c.String(maxLength: 100),
                        ReleaseCount = c.Int(),
                    })
                .PrimaryKey(t => t.BankReleaseCountId);
            
            // ExamScore, PassScore and ExamSecond are nullable int with no CHECK constraint, so
            // the database accepts a PassScore above ExamScore, a negative value or NULL; any
            // range rule must be applied before saving. Remark is varbinary(max), like
            // AppBank.reMark. ExamType and ReleaseState are plain int codes whose meaning is not
            // recorded in the schema.
            CreateTable(
                "dbo.AppExam",
                c => new
                    {
                        ExamId = c.Guid(nullable: false, identity: true),
                        ExamName = c.String(maxLength: 100),
                        ExamType = c.Int(),
                        ReleaseState = c.Int(),
                        ExamScore = c.Int(),
                        PassScore = c.Int(),
                        ExamSecond = c.Int(),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                        Remark = c.Binary(),
                        Extend1 = c.String(maxLength: 1000),
                        Extend2 = c.String(maxLength: 1000),
                        Extend3 = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.ExamId);
            
            // ExamID, QuestionId and TaskID are nullable Guids of the same type as the keys of
            // AppExam, AppQuestion and AppTask. The score and correctness columns are nullable
            // int, so NULL, 0 and any other number are distinct stored states for IsRight and
            // IsEarlyRight. OptionContent and MyOptionContent are nvarchar(1000), unlike the
            // varchar(1000) option columns of AppQuestion, so text copied from there into these
            // columns keeps every character.
            CreateTable(
                "dbo.AppExamQuestionDetail",
                c => new
                    {
                        EQPID = c.Guid(nullable: false, identity: true),
                        ExamID = c.Guid(),
                        QuestionId = c.Guid(),
                        OptionContent = c.String(maxLength: 1000),
                        NeedScore = c.Int(),
                        EarlyScore = c.Int(),
                        IsEarlyRight = c.Int(),
                        IsRight = c.Int(),
                        MyOptionContent = c.String(maxLength: 1000),
                        TaskID = c.Guid(),
                    })
                .PrimaryKey(t => t.EQPID);
            
            // ExamReleaseId has the Guid type of AppExamRelease's key. MyScore, MyAccuracy and
            // MyUseTime are nullable int, so a fractional accuracy such as 87.5 must be rounded or
            // truncated to 87 or 88 before it fits. submitOrNot is an int next to the nullable
            // submitTime, and the schema does not tie the two together, so each must be set
            // consistently by the writer.
            CreateTable(
                "dbo.AppExamRecord",
                c => new
                    {
                        ExamRecordId = c.Guid(nullable: false, identity: true),
                        ExamReleaseId = c.Guid(),
                        MyScore = c.Int(),
                        MyAccuracy = c.Int(),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        Extend1 = c.String(maxLength: 1000),
                        Extend2 = c.String(maxLength: 1000),
                        Extend3 = c.String(maxLength: 1000),
                        IsDeleted = c.Boolean(nullable: false),
                        MyUseTime = c.Int(),
                        submitOrNot = c.Int(),
                        submitTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.ExamRecordId);
            
            // ReleaseCount, MyCount, ReleaseOccupyCount, ReleaseTotalTime and MyUseTime are all
            // nullable int without CHECK constraints, so any relation between them, such as one
            // count not exceeding another, is kept only by the application. A read-then-write
            // increment done from code can lose an update when two run at once: both read 3, both
            // write 4.
            CreateTable(
                "dbo.AppExamRelease",
                c => new
                    {
                        ExamReleaseId = c.Guid(nullable: false, identity: true),
                        ExamId = c.Guid(),
                        ReleaseCount = c.Int(),
                        PersonCode = c.String(maxLength: 100),
                        MyCount = c.Int(),
                        ReleaseOccupyCount = c.Int(),
                        ReleaseType = c.Int(),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                        ReleaseTotalTime = c.Int(),
                        MyUseTime = c.Int(),
                    })
                .PrimaryKey(t => t.ExamReleaseId);
            
            // A narrow table of a nullable UserId Guid and a nullable int DateToken. With no
            // unique index on UserId, several rows can exist for one user, so a lookup that
            // expects one row has to choose among them.
            CreateTable(
                "dbo.AppFaceToken",
                c => new
                    {
                        FaceTokenId = c.Guid(nullable: false, identity: true),
                        UserId = c.Guid(),
                        DateToken = c.Int(),
                    })
                .PrimaryKey(t => t.FaceTokenId);
            
            // TaskId, FileType, CreateId and CreateTime are NOT NULL with no default, so every
            // insert must set them. CreateId is an int, while most other App* tables record the
            // creator as the Guid CreateUserId, so the two cannot be compared or joined directly.
            // A ServicePath longer than 300 characters, or any other text over 255, fails the
            // insert. Unlike most App* tables, this one has no IsDeleted column.
            CreateTable(
                "dbo.AppFile",
                c => new
                    {
                        FileId = c.Guid(nullable: false, identity: true),
                        TaskId = c.Guid(nullable: false),
                        FileType = c.Int(nullable: false),
                        ServicePath = c.String(maxLength: 300),
                        CreateId = c.Int(nullable: false),
                        CreateTime = c.DateTime(nullable: false),
                        Remak = c.String(maxLength: 255),
                        Extend1 = c.String(maxLength: 255),
                        Extend2 = c.String(maxLength: 255),
                        Extend3 = c.String(maxLength: 255),
                        Extend4 = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.FileId);
            
            // Question, the fourteen columns OptionA to OptionN, OptionOrg, keyWord and the Extend
            // columns are varchar(1000) because of unicode: false. They therefore store
            // non-Unicode text in the code page of the column's collation. Characters outside that
            // code page are replaced, commonly by '?', when saved. QuestionAnalysis is
            // varbinary(max). BankId has the Guid type of AppBank's key, and Score and
            // QuestionType are nullable int.
            CreateTable(
                "dbo.AppQuestion",
                c => new
                    {
                        QuestionId = c.Guid(nullable: false, identity: true),
                        BankId = c.Guid(),
                        Question = c.String(maxLength: 1000, unicode: false),
                        OptionContent = c.String(maxLength: 1000, unicode: false),
                        OptionA = c.String(maxLength: 1000, unicode: false),
                        OptionB = c.String(maxLength: 1000, unicode: false),
                        OptionC = c.String(maxLength: 1000, unicode: false),
                        OptionD = c.String(maxLength: 1000, unicode: false),
                        OptionE = c.String(maxLength: 1000, unicode: false),
                        OptionF = c.String(maxLength: 1000, unicode: false),
                        OptionG = c.String(maxLength: 1000, unicode: false),
                        OptionH = c.String(maxLength: 1000, unicode: false),
                        OptionI = c.String(maxLength: 1000, unicode: false),
                        OptionJ = c.String(maxLength: 1000, unicode: false),
                        OptionK = c.String(maxLength: 1000, unicode: false),
                        OptionL = c.String(maxLength: 1000, unicode: false),
                        OptionM = c.String(maxLength: 1000, unicode: false),
                        OptionN = c.String(maxLength: 1000, unicode: false),
                        OptionOrg = c.String(maxLength: 1000, unicode: false),
                        keyWord = c.String(maxLength: 1000, unicode: false),
                        Score = c.Int(),
                        QuestionAnalysis = c.Binary(),
                        CreateTime = c.DateTime(nullable: false),
                        Extend1 = c.String(maxLength: 1000, unicode: false),
                        Extend2 = c.String(maxLength: 1000, unicode: false),
                        Extend3 = c.String(maxLength: 1000, unicode: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                        QuestionType = c.Int(),
                    })
                .PrimaryKey(t => t.QuestionId);
            
            // Repeats AppQuestion's columns with the same types and lengths, so an AppQuestion
            // row's values fit here field for field. There are three differences: its own key
            // QuestionLogId, a QuestionId in place of BankId, and no QuestionType column.
            // QuestionId is neither unique nor indexed, so many log rows may name one question,
            // and finding them scans the table.
            CreateTable(
                "dbo.AppQuestionLog",
                c => new
                    {
                        QuestionLogId = c.Guid(nullable: false, identity: true),
                        QuestionId = c.Guid(),
                        Question = c.String(maxLength: 1000, unicode: false),
                        OptionContent = c.String(maxLength: 1000, unicode: false),
                        OptionA = c.String(maxLength: 1000, unicode: false),
                        OptionB = c.String(maxLength: 1000, unicode: false),
                        OptionC = c.String(maxLength: 1000, unicode: false),
                        OptionD = c.String(maxLength: 1000, unicode: false),
                        OptionE = c.String(maxLength: 1000, unicode: false),
                        OptionF = c.String(maxLength: 1000, unicode: false),
                        OptionG = c.String(maxLength: 1000, unicode: false),
                        OptionH = c.String(maxLength: 1000, unicode: false),
                        OptionI = c.String(maxLength: 1000, unicode: false),
                        OptionJ = c.String(maxLength: 1000, unicode: false),
                        OptionK = c.String(maxLength: 1000, unicode: false),
                        OptionL = c.String(maxLength: 1000, unicode: false),
                        OptionM = c.String(maxLength: 1000, unicode: false),
                        OptionN = c.String(maxLength: 1000, unicode: false),
                        OptionOrg = c.String(maxLength: 1000, unicode: false),
                        keyWord = c.String(maxLength: 1000, unicode: false),
                        Score = c.Int(),
                        QuestionAnalysis = c.Binary(),
                        CreateTime = c.DateTime(nullable: false),
                        Extend1 = c.String(maxLength: 1000, unicode: false),
                        Extend2 = c.String(maxLength: 1000, unicode: false),
                        Extend3 = c.String(maxLength: 1000, unicode: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.QuestionLogId);
            
            // The widest App* table, with about half of its forty columns NOT NULL and without
            // defaults. These include TaskGroupId, OrgId, BankID, AssignUser, AssignOrg, DoUser,
            // DefaultCorrectUser, CorrectUser and the int status, flag and score columns, so an
            // insert that omits any of them fails. Longitude and Latitude are nvarchar(255) text,
            // so comparisons on them are string comparisons, where '9.5' sorts after '10.2'.
            // OutTime, ValidityTime, EndCorrecttime and CorrectUserCorrectTime stay nullable, and
            // Remark is varbinary(max).
            CreateTable(
                "dbo.AppTask",
                c => new
                    {
                        TaskId = c.Guid(nullable: false, identity: true),
                        TaskGroupId = c.Guid(nullable: false),
                        TaskStatus = c.Int(nullable: false),
                        TaskSource = c.Int(nullable: false),
                        OrgId = c.Guid(nullable: false),
                        OrgPath = c.String(maxLength: 300),
                        Longitude = c.String(maxLength: 255),
                        Latitude = c.String(maxLength: 255),
                        Remark = c.Binary(),
                        Reason = c.String(maxLength: 300),
                        Extend1 = c.String(maxLength: 255),
                        Extend2 = c.String(maxLength: 255),
                        Extend3 = c.String(maxLength: 255),
                        Extend4 = c.String(maxLength: 255),
                        Extend5 = c.String(maxLength: 255),
                        Extend6 = c.String(maxLength: 255),
                        BankID = c.Guid(nullable: false),
                        AssignUser = c.Guid(nullable: false),
                        AssignOrg = c.Guid(nullable: false),
                        AssignOrgPath = c.String(maxLength: 100),
                        OutTime = c.DateTime(),
                        ValidityTime = c.DateTime(),
                        State = c.Int(nullable: false),
                        DoUser = c.Guid(nullable: false),
                        EventSource = c.Int(nullable: false),
                        EndCorrecttime = c.DateTime(),
                        correctStatus = c.Int(nullable: false),
                        DefaultCorrectUser = c.Guid(nullable: false),
                        CorrectUser = c.Guid(nullable: false),
                        CorrectUserIsCorrect = c.Int(nullable: false),
                        CorrectUserCorrectTime = c.DateTime(),
                        CorrectUserErrorInfo = c.String(maxLength: 300),
                        DorrectUserTimeOut = c.Int(nullable: false),
                        IsTimeOut = c.Int(nullable: false),
                        CorrectTotalTime = c.Int(nullable: false),
                        TaskOption = c.String(maxLength: 255),
                        TaskScore = c.Int(nullable: false),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.TaskId);
            
            // TaskId, AuditUser, IsCorrect and IsTimeOut are NOT NULL, so each insert must give
            // AuditUser some Guid even though AuditTime may still be NULL. CorrectUserId,
            // BeginTime and EndTime are also nullable. CorrectSecond is stored apart from
            // BeginTime and EndTime, and nothing in the schema keeps it equal to their difference.
            // For example, 10:00:00 to 10:02:30 is 150 seconds only if the writer computes it so.
            CreateTable(
                "dbo.AppTaskCorrect",
                c => new
                    {
                        TCId = c.Guid(nullable: false, identity: true),
                        TaskId = c.Guid(nullable: false),
                        CorrectUserId = c.Guid(),
                        BeginTime = c.DateTime(),
                        EndTime = c.DateTime(),
                        CorrectSecond = c.Int(),
                        AuditTime = c.DateTime(),
                        AuditUser = c.Guid(nullable: false),
                        IsCorrect = c.Int(nullable: false),
                        IsTimeOut = c.Int(nullable: false),
                        ErrorInfo = c.String(maxLength: 255),
                        Extend1 = c.String(maxLength: 255),
                        Extend2 = c.String(maxLength: 255),
                        Extend3 = c.String(maxLength: 255),
                        Extend4 = c.String(maxLength: 255),
                        Extend5 = c.String(maxLength: 255),
                        Extend6 = c.String(maxLength: 255),
                        CreateTime = c.DateTime(nullable: false),
                        CreateUserId = c.Guid(),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.TCId);
            
            // The platform's own tables, with their keys, foreign keys and indexes: the reverse of
            // what Down removes.
            CreateTable(
                "dbo.Train_CampInfos",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        SubjectType = c.String(maxLength: 128),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .ForeignKey("dbo.Base_SubjectCategories", t => t.SubjectType)
                .Index(t => t.SubjectType)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Id is a bigint identity, and CreatorUserId, DeleterUserId and LastModifierUserId
            // point back into this same table. An insert naming a user id that does not exist yet
            // is therefore rejected, so the first user goes in with those columns NULL. The
            // foreign keys do not cascade, so a user row cannot be deleted while another row names
            // it. NormalizedUserName and NormalizedEmailAddress have no length, making them
            // nvarchar(max), which SQL Server cannot use as index keys. The indexes sit instead on
            // UserName (256), EmailAddress (256) and PhoneNumber (32). None of these indexes is
            // unique, so the database does not block duplicate user names.
            CreateTable(
                "dbo.Sys_Users",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        UserType = c.Int(nullable: false),
                        AccountType = c.Int(nullable: false),
                        TenantId = c.Int(),
                        UserName = c.String(maxLength: 256),
                        NormalizedUserName = c.String(),
                        EmailAddress = c.String(maxLength: 256),
                        NormalizedEmailAddress = c.String(),
                        PhoneNumber = c.String(maxLength: 32),
                        IsEmailConfirmed = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.UserName)
                .Index(t => t.UserType)
                .Index(t => t.AccountType)
                .Index(t => t.TenantId)
                .Index(t => t.EmailAddress)
                .Index(t => t.PhoneNumber)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // UserId is a required bigint foreign key to Sys_Users.Id without cascade delete, so a
            // user's claim rows have to be deleted before the user row can be. TenantId is
            // nullable and indexed separately from UserId.
            CreateTable(
                "dbo.Sys_UserClaims",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        UserId = c.Long(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.UserId)
                .Index(t => t.TenantId)
                .Index(t => t.UserId);
            
            // Same shape and rules as Sys_UserClaims. UserId is NOT NULL, must name an existing
            // Sys_Users row on insert, and blocks deleting that user while the row remains.
            // TenantId is nullable and separately indexed.
            CreateTable(
                "dbo.Sys_UserLogins",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        UserId = c.Long(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.UserId)
                .Index(t => t.TenantId)
                .Index(t => t.UserId);
            
            // Each row pairs a user with an int RoleId of the same type as Sys_Roles.Id. The
            // UserId side carries the foreign key to Sys_Users and the index, with the same
            // no-cascade rule as the claims and logins tables.
            CreateTable(
                "dbo.Sys_UserRoles",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        UserId = c.Long(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.UserId)
                .Index(t => t.TenantId)
                .Index(t => t.UserId);
            
            // UserId is nullable here, so a row may belong to no user, and the foreign key is
            // checked only when a value is given. The single index is composite over TenantId,
            // Name and UserId in that order, so it serves lookups that filter on TenantId first,
            // then Name. Its key is at most 4 + 512 + 8 = 524 bytes, since Name is nvarchar(256).
            // It is not unique, so one name can be stored twice for the same tenant and user.
            // Value, DisplayName and Description are nvarchar(max).
            CreateTable(
                "dbo.Sys_Settings",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        Name = c.String(maxLength: 256),
                        UserId = c.Long(),
                        Value = c.String(),
                        DisplayName = c.String(),
                        Type = c.Int(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.UserId)
                .Index(t => new { t.TenantId, t.Name, t.UserId });
            
            // Id is a caller-supplied nvarchar(128) key, and ParentNo refers to this same table,
            // so categories can form a hierarchy. ParentNo must be NULL or name an existing
            // category, which means a parent has to be inserted before its children. Deleting a
            // category fails while any child names it, so a branch is removed from the bottom up.
            // CategoryPath is nvarchar(max) and unindexed, and nothing in the schema keeps it
            // consistent with the ParentNo chain.
            CreateTable(
                "dbo.Base_SubjectCategories",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        ParentNo = c.String(maxLength: 128),
                        CategoryName = c.String(),
                        CategoryPath = c.String(),
                        Sort = c.Int(nullable: false),
                        Description = c.String(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .ForeignKey("dbo.Base_SubjectCategories", t => t.ParentNo)
                .Index(t => t.ParentNo)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Keyed by a caller-supplied nvarchar(128) Id, which Train_CampPlayLogs,
            // Train_CampPlayScores and Train_CampPlayUsers reference through PlayNo. CampNo must
            // be NULL or an existing Train_CampInfos.Id. Because none of these foreign keys
            // cascade, a camp with play rows cannot be deleted until those rows are gone, and
            // neither can a play with logs, scores or users.
            CreateTable(
                "dbo.Train_CampPlayInfos",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        CampNo = c.String(maxLength: 128),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Train_CampInfos", t => t.CampNo)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .Index(t => t.CampNo)
                .Index(t => t.CreatorUserId);
            
            // Unlike the nvarchar keys of the camp and play tables, Id here is an int identity
            // assigned by the database. PlayNo is a foreign key to Train_CampPlayInfos, but CampNo
            // is only indexed. Its value is therefore not checked against Train_CampInfos and can
            // differ from the CampNo of the play it names.
            CreateTable(
                "dbo.Train_CampPlayLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CampNo = c.String(maxLength: 128),
                        PlayNo = c.String(maxLength: 128),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Train_CampPlayInfos", t => t.PlayNo)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .Index(t => t.CampNo)
                .Index(t => t.PlayNo)
                .Index(t => t.CreatorUserId);
            
            // Has the same columns, keys and indexes as Train_CampPlayLogs, so the same rules
            // hold: a database-assigned int Id, a checked PlayNo, and a CampNo that is indexed but
            // unconstrained. An int identity stops at 2,147,483,647, after which inserts fail.
            CreateTable(
                "dbo.Train_CampPlayScores",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CampNo = c.String(maxLength: 128),
                        PlayNo = c.String(maxLength: 128),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Train_CampPlayInfos", t => t.PlayNo)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .Index(t => t.CampNo)
                .Index(t => t.PlayNo)
                .Index(t => t.CreatorUserId);
            
            // Adds PlayUserId, a NOT NULL bigint foreign key to Sys_Users, to the log and score
            // layout. Each row must therefore name an existing user, and that user cannot be
            // deleted while the row remains. Nothing makes the pair of PlayNo and PlayUserId
            // unique, so the same user can be stored twice for one play.
            CreateTable(
                "dbo.Train_CampPlayUsers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CampNo = c.String(maxLength: 128),
                        PlayNo = c.String(maxLength: 128),
                        PlayUserId = c.Long(nullable: false),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Train_CampPlayInfos", t => t.PlayNo)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.PlayUserId)
                .Index(t => t.CampNo)
                .Index(t => t.PlayNo)
                .Index(t => t.PlayUserId)
                .Index(t => t.CreatorUserId);
            
            // Here CampNo, unlike in the play log and score tables, is a foreign key to
            // Train_CampInfos. It must be NULL or an existing camp Id, and it blocks deleting that
            // camp. The Id is an int identity.
            CreateTable(
                "dbo.Train_CampSceneMaps",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CampNo = c.String(maxLength: 128),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Train_CampInfos", t => t.CampNo)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .Index(t => t.CampNo)
                .Index(t => t.CreatorUserId);
            
            // Name and MasterValue have no length, so they are nvarchar(max) and cannot be
            // indexed. Only TenantId has an index, so finding a permission by name scans the
            // table. Master is a NOT NULL int and IsGranted a NOT NULL bit, and no foreign key
            // ties MasterValue to a user or role row.
            CreateTable(
                "dbo.Sys_Permissions",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        Name = c.String(),
                        IsGranted = c.Boolean(nullable: false),
                        Master = c.Int(nullable: false),
                        MasterValue = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId);
            
            // Id is a Guid without identity, so unlike the App* keys the database does not
            // generate it, and every insert must carry one. Data allows 1,048,576 characters, and
            // UserIds, ExcludedUserIds and TenantIds allow 131,072 each. These lengths are above
            // the 4,000 characters that a sized nvarchar column can hold. Severity is a tinyint,
            // ranging from 0 to 255. No index is declared besides the primary key.
            CreateTable(
                "dbo.Sys_Notifications",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        NotificationName = c.String(nullable: false, maxLength: 96),
                        Data = c.String(maxLength: 1048576),
                        DataTypeName = c.String(maxLength: 512),
                        EntityTypeName = c.String(maxLength: 250),
                        EntityTypeAssemblyQualifiedName = c.String(maxLength: 512),
                        EntityId = c.String(maxLength: 96),
                        Severity = c.Byte(nullable: false),
                        UserIds = c.String(maxLength: 131072),
                        ExcludedUserIds = c.String(maxLength: 131072),
                        TenantIds = c.String(maxLength: 131072),
                        TargetNotifiers = c.String(maxLength: 1024),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Also takes a caller-supplied Guid Id. The composite index runs NotificationName,
            // EntityTypeName, EntityId, UserId, for a key of 192 + 500 + 192 + 8 = 892 bytes.
            // Widening any of those columns grows the key, and SQL Server limits index key size in
            // bytes. The index is not unique, and with UserId last it cannot seek on a user alone.
            CreateTable(
                "dbo.Sys_NotificationSubscriptions",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        TenantId = c.Int(),
                        UserId = c.Long(nullable: false),
                        NotificationName = c.String(maxLength: 96),
                        EntityTypeName = c.String(maxLength: 250),
                        EntityId = c.String(maxLength: 96),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId)
                .Index(t => new { t.NotificationName, t.EntityTypeName, t.EntityId, t.UserId });
            
            // QuestionNo is a foreign key to Train_QuestionInfos, and AnswerNo refers back into
            // this same table, so one row can point at another row here. AnswerNo must be NULL or
            // an existing Id, and a row named by others in AnswerNo cannot be deleted until they
            // are. Ids are caller-supplied nvarchar(128) strings.
            CreateTable(
                "dbo.Train_QuestionAnswerInfos",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        QuestionNo = c.String(maxLength: 128),
                        AnswerNo = c.String(maxLength: 128),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .ForeignKey("dbo.Train_QuestionAnswerInfos", t => t.AnswerNo)
                .ForeignKey("dbo.Train_QuestionInfos", t => t.QuestionNo)
                .Index(t => t.AnswerNo)
                .Index(t => t.QuestionNo)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // CampNo and SubjectCategoryNo are nullable nvarchar(128) foreign keys matching the
            // string Ids of Train_CampInfos and Base_SubjectCategories, so a question can exist
            // with neither set. IsFavorite and IsDeleted are NOT NULL bits. IsDeleted is indexed,
            // as on the other Sys_ and Train_ tables that carry it, while IsFavorite is not.
            CreateTable(
                "dbo.Train_QuestionInfos",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        SubjectCategoryNo = c.String(maxLength: 128),
                        CampNo = c.String(maxLength: 128),
                        IsFavorite = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Train_CampInfos", t => t.CampNo)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .ForeignKey("dbo.Base_SubjectCategories", t => t.SubjectCategoryNo)
                .Index(t => t.SubjectCategoryNo)
                .Index(t => t.CampNo)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Id is an int identity, the same type as the RoleId columns in Sys_UserRoles and
            // Sys_RoleClaims. Name is capped at 32 characters and indexed, while DisplayName is
            // nvarchar(max). The Name index is not unique, so the database does not block two
            // roles with one name. As in Sys_Users, the three audit user columns reference
            // Sys_Users, so deleting a user who created or changed a role fails while that role
            // row stands.
            CreateTable(
                "dbo.Sys_Roles",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RoleType = c.Int(nullable: false),
                        AccountType = c.Int(nullable: false),
                        TenantId = c.Int(),
                        Name = c.String(maxLength: 32),
                        DisplayName = c.String(),
                        IsStatic = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.TenantId)
                .Index(t => t.Name)
                .Index(t => t.RoleType)
                .Index(t => t.AccountType)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // RoleId is a NOT NULL int foreign key to Sys_Roles.Id, so a claim needs an existing
            // role, and a role cannot be deleted until its claims are removed.
            CreateTable(
                "dbo.Sys_RoleClaims",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Roles", t => t.RoleId)
                .Index(t => t.TenantId)
                .Index(t => t.RoleId);
            
            // IdType and Step are smallint, ranging from -32,768 to 32,767, and LastId is an int,
            // so it cannot hold a value above 2,147,483,647; all three are NOT NULL. The IdType
            // index is not unique, so several rows can share one IdType.
            CreateTable(
                "dbo.Sys_AppGuids",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IdType = c.Short(nullable: false),
                        LastId = c.Int(nullable: false),
                        Step = c.Short(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.IdType);
            
            // TenantId is a NOT NULL int here, unlike the nullable TenantId on the user and role
            // tables, so every row must carry a tenant value. The rest is the shared audit and
            // deletion layout, with its three user columns tied to Sys_Users and indexed.
            CreateTable(
                "dbo.Sys_AttachFiles",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TenantId = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.TenantId)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // FunctionNo is nvarchar(64) and indexed, but ParentNo is nvarchar(max) with no
            // foreign key, so parent links are not checked and cannot be indexed. Finding the
            // children of a function therefore scans the table. Sort and Depth are NOT NULL ints
            // that the caller must set, and NeedAuth is a NOT NULL bit. The FunctionNo and
            // PermissionName indexes are not unique.
            CreateTable(
                "dbo.Sys_Functions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FunctionNo = c.String(maxLength: 64),
                        ParentNo = c.String(),
                        FunctionName = c.String(),
                        PermissionName = c.String(maxLength: 256),
                        FunctionType = c.Int(nullable: false),
                        Controller = c.String(),
                        Action = c.String(),
                        Icon = c.String(),
                        Sort = c.Int(nullable: false),
                        Depth = c.Int(nullable: false),
                        Class = c.String(),
                        Script = c.String(),
                        Url = c.String(),
                        NeedAuth = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.FunctionNo)
                .Index(t => t.PermissionName)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Carries only an int identity key and the shared audit and deletion columns. Its
            // three user columns are foreign keys to Sys_Users and are indexed like those of the
            // other audited tables.
            CreateTable(
                "dbo.Sys_SysHelps",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Id is a bigint identity, wider than the int keys of most Sys_ tables, so ids can go
            // past 2,147,483,647. TenantId is NOT NULL and UserId nullable, and both are indexed.
            // UserId has no foreign key, so log rows neither block nor follow the deletion of a
            // user row.
            CreateTable(
                "dbo.Sys_AuditLogs",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(nullable: false),
                        UserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId)
                .Index(t => t.UserId);
            
            // StateNo, StateName, TableName, ColumnName, CodeValue and DisplayValue are all
            // nvarchar(max). None of them can be indexed, so a lookup by TableName and ColumnName
            // scans the table. Only the deletion and audit columns are indexed, as in
            // Sys_Functions.
            CreateTable(
                "dbo.Sys_States",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        StateNo = c.String(),
                        StateName = c.String(),
                        TableName = c.String(),
                        ColumnName = c.String(),
                        CodeValue = c.String(),
                        DisplayValue = c.String(),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Just a caller-supplied Guid key and a nullable, indexed TenantId.
            CreateTable(
                "dbo.Sys_NotificationTenants",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        TenantId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId);
            
            // TenancyName, Name and ConnectionString are nvarchar(max) and unindexed, so a lookup
            // by TenancyName scans the table, and nothing keeps names unique. The audit user
            // columns reference Sys_Users, while Sys_Users.TenantId has no foreign key to this
            // table, so tenant and user rows can be created in either order.
            CreateTable(
                "dbo.Sys_Tenants",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TenancyName = c.String(),
                        Name = c.String(),
                        ConnectionString = c.String(),
                        IsDeleted = c.Boolean(nullable: false),
                        DeleterUserId = c.Long(),
                        DeletionTime = c.DateTime(),
                        LastModificationTime = c.DateTime(),
                        LastModifierUserId = c.Long(),
                        CreationTime = c.DateTime(nullable: false),
                        CreatorUserId = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Sys_Users", t => t.CreatorUserId)
                .ForeignKey("dbo.Sys_Users", t => t.DeleterUserId)
                .ForeignKey("dbo.Sys_Users", t => t.LastModifierUserId)
                .Index(t => t.IsDeleted)
                .Index(t => t.DeleterUserId)
                .Index(t => t.LastModifierUserId)
                .Index(t => t.CreatorUserId);
            
            // Holds a bigint identity key and an indexed IsDeleted flag only, with none of the
            // audit columns that many other Sys_ tables carry and no link to Sys_Users.
            CreateTable(
                "dbo.Sys_UserAccounts",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.IsDeleted);
            
            // Three indexes serve different lookups: TenantId alone; UserId then TenantId; and
            // TenancyName, UserNameOrEmailAddress, Result, whose key is 128 + 512 + 1 = 641 bytes.
            // Result is a tinyint, ranging from 0 to 255. UserId is nullable and has no foreign
            // key, so a row can be stored without any user.
            CreateTable(
                "dbo.Sys_UserLoginAttempts",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TenantId = c.Int(),
                        TenancyName = c.String(maxLength: 64),
                        UserId = c.Long(),
                        UserNameOrEmailAddress = c.String(maxLength: 256),
                        Result = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId)
                .Index(t => new { t.UserId, t.TenantId })
                .Index(t => new { t.TenancyName, t.UserNameOrEmailAddress, t.Result });
            
            // The composite index on UserId, State and CreationTime lets SQL Server seek to one
            // user's rows, narrow them by State, and return them already ordered by CreationTime
            // within that state. Id is a caller-supplied Guid, and UserId is a NOT NULL bigint
            // without a foreign key.
            CreateTable(
                "dbo.Sys_NotificationUsers",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        TenantId = c.Int(),
                        UserId = c.Long(nullable: false),
                        State = c.Int(nullable: false),
                        CreationTime = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TenantId)
                .Index(t => new { t.UserId, t.State, t.CreationTime });
        }
    }
}
