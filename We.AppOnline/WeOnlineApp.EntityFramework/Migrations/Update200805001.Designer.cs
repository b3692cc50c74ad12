namespace WeOnlineApp.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Update200805001 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Update200805001));
        
        string IMigrationMetadata.Id
        {
            get { return "202008051542064_Update200805001"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
