/*
 * Checks the data layer on a migrated and seeded host database that holds camp C1. Two thin
 * repositories over WeOnlineAppRepositoryBase, one for plays and one for scores, are registered in
 * the module's container. The first test shows that within a unit of work they share one context,
 * and that changes reach the database only when the unit completes. The second test stores rows of
 * every camp and question entity through one context and shows that a play still referenced cannot
 * be deleted.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Abp.Dependency;
using Abp.Domain.Uow;
using Abp.EntityFramework;
using WeOnlineApp.EF;
using WeOnlineApp.EF.Repositories;
using WeOnlineApp.Question;
using WeOnlineApp.TrainingCamp;
using Xunit;

namespace WeOnlineApp.Tests
{
    /// <summary>
    /// Adds no members; all behaviour comes from the base, keyed by the play's string Id.
    /// </summary>
    public class CampPlayRepository : WeOnlineAppRepositoryBase<CampPlayInfo, string>
    {
        public CampPlayRepository(IDbContextProvider<WeOnlineAppDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
    }

    /// <summary>
    /// Uses the base's single type-argument form; CampPlayScoreInfo has an int key.
    /// </summary>
    public class CampPlayScoreRepository : WeOnlineAppRepositoryBase<CampPlayScoreInfo>
    {
        public CampPlayScoreRepository(IDbContextProvider<WeOnlineAppDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
    }

    public class RepositoryTests
    {
        /// <summary>
        /// Same id as the seeded category root, so a camp or question placed there satisfies its
        /// foreign key.
        /// </summary>
        private const string Root = "JY000000000000";

        /// <summary>
        /// Saved through a plain context before the module starts, so the plays inserted later have
        /// a camp to point at.
        /// </summary>
        private static void AddCamp(string database)
        {
            using (var context = new WeOnlineAppDbContext(database))
            {
                context.CampInfos.Add(new CampInfo { Id = "C1", SubjectType = Root });
                context.SaveChanges();
            }
        }

        [Fact]
        public void Repositories_share_the_unit_of_works_context_which_saves_only_on_completion()
        {
            var database = SeedTests.MigrateHost();
            AddCamp(database);
            using (var bootstrapper = TestStart.StartModule(database))
            {
                var ioc = bootstrapper.IocManager;
                ioc.Register<CampPlayRepository>(DependencyLifeStyle.Transient);
                ioc.Register<CampPlayScoreRepository>(DependencyLifeStyle.Transient);
                // Resolved once and reused in all four units of work below.
                var plays = ioc.Resolve<CampPlayRepository>();
                var scores = ioc.Resolve<CampPlayScoreRepository>();
                var unitOfWorkManager = ioc.Resolve<IUnitOfWorkManager>();

                using (var unitOfWork = unitOfWorkManager.Begin())
                {
                    Assert.Same(plays.Context, scores.Context);
                    plays.Insert(new CampPlayInfo { Id = "P1", CampNo = "C1" });
                    scores.Insert(new CampPlayScoreInfo { CampNo = "C1", PlayNo = "P1" });
                    plays.Insert(new CampPlayInfo { Id = "P2", CampNo = "C1" });
                    // Complete saves P1, its score and P2 together.
                    unitOfWork.Complete();
                }

                // Disposed without Complete, so neither the insert of P3 nor the delete of P1's
                // score reaches the database.
                using (unitOfWorkManager.Begin())
                {
                    plays.Insert(new CampPlayInfo { Id = "P3", CampNo = "C1" });
                    scores.Delete(scores.Single(s => s.PlayNo == "P1"));
                }

                using (var unitOfWork = unitOfWorkManager.Begin())
                {
                    // Only the plays from the completed unit exist; P3 was discarded.
                    Assert.Equal(new[] { "P1", "P2" }, plays.GetAll().Select(p => p.Id).OrderBy(i => i).ToArray());
                    Assert.Equal("C1", plays.Get("P1").CampNo);
                    var score = scores.Single(s => s.PlayNo == "P1");
                    // The score is moved to P2 before P1 is deleted; otherwise it would still
                    // point at P1 and the database would refuse the delete.
                    score.PlayNo = "P2";
                    scores.Update(score);
                    plays.Delete("P1");
                    unitOfWork.Complete();
                }

                using (unitOfWorkManager.Begin())
                {
                    // GetAllIncluding loads each play with its Camp; only P2 is left, and the
                    // score now points at it.
                    Assert.Equal("P2", plays.GetAllIncluding(p => p.Camp).Single().Id);
                    Assert.Equal("P2", scores.Single(s => s.CampNo == "C1").PlayNo);
                }
            }
        }

        [Fact]
        public void Context_stores_relations_and_refuses_to_delete_a_row_still_pointed_at()
        {
            var database = SeedTests.MigrateHost();
            AddCamp(database);
            using (var context = new WeOnlineAppDbContext(database))
            {
                // The seeded tenant admin serves both as the player and as the user of the
                // favourite.
                var user = context.Users.Single(u => u.UserName == "admin");
                context.CampPlayInfos.Add(new CampPlayInfo { Id = "P1", CampNo = "C1" });
                context.CampPlayUserInfos.Add(new CampPlayUserInfo { CampNo = "C1", PlayNo = "P1", PlayUserId = user.Id });
                context.CampPlayScoreInfos.Add(new CampPlayScoreInfo { CampNo = "C1", PlayNo = "P1" });
                context.CampPlayLogInfos.Add(new CampPlayLogInfo { CampNo = "C1", PlayNo = "P1" });
                context.CampSceneMapInfos.Add(new CampSceneMapInfo { CampNo = "C1" });
                context.QuestionInfos.Add(new QuestionInfo { Id = "Q1", CampNo = "C1", SubjectCategoryNo = Root });
                context.QuestionAnswerInfos.Add(new QuestionAnswerInfo { Id = "A1", QuestionNo = "Q1" });
                // A2 points at A1 in the same table, and both are saved in one SaveChanges.
                context.QuestionAnswerInfos.Add(new QuestionAnswerInfo { Id = "A2", QuestionNo = "Q1", AnswerNo = "A1" });
                context.QuestionFavoriteInfos.Add(new QuestionFavoriteInfo { QuestionNo = "Q1", UserId = user.Id });
                context.SaveChanges();
            }

            using (var context = new WeOnlineAppDbContext(database))
            {
                // The Include chain follows play, camp and category and also loads the user, so
                // every foreign key on the path is checked.
                var playUser = context.CampPlayUserInfos.Include(u => u.Play.Camp.SubjectCategory).Include(u => u.PlayUser).Single();
                Assert.Equal(("C1", Root, "admin"), (playUser.Play.Camp.Id, playUser.Play.Camp.SubjectCategory.Id, playUser.PlayUser.UserName));
                Assert.Equal("P1", context.CampPlayScoreInfos.Include(s => s.Play).Single().Play.Id);
                Assert.Equal("P1", context.CampPlayLogInfos.Include(s => s.Play).Single().Play.Id);
                Assert.Equal("C1", context.CampSceneMapInfos.Include(s => s.Camp).Single().Camp.Id);
                var answer = context.QuestionAnswerInfos.Include(a => a.Answer).Include(a => a.Question.Camp).Single(a => a.Id == "A2");
                Assert.Equal(("A1", "C1"), (answer.Answer.Id, answer.Question.Camp.Id));
                var favourite = context.QuestionFavoriteInfos.Include(f => f.Question).Include(f => f.User).Single();
                Assert.Equal(("Q1", "admin"), (favourite.Question.Id, favourite.User.UserName));
            }

            using (var context = new WeOnlineAppDbContext(database))
            {
                context.CampPlayInfos.Remove(context.CampPlayInfos.Find("P1"));
                // P1 still has a user, a score and a log pointing at it, so the delete is refused.
                Assert.Throws<DbUpdateException>(() => context.SaveChanges());
            }

            using (var context = new WeOnlineAppDbContext(database))
            {
                // A fresh context shows that the failed save changed nothing: P1 and its three
                // rows remain.
                Assert.NotNull(context.CampPlayInfos.Find("P1"));
                Assert.Equal((1, 1, 1), (context.CampPlayUserInfos.Count(), context.CampPlayScoreInfos.Count(), context.CampPlayLogInfos.Count()));
            }
        }
    }
}
