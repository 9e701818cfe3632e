namespace ThreeDML.Db
{
    public class Project3DMLRepository
    {
        /// <summary>
        /// Opens a connection through the driver and closes it again, so a wrong server, database
        /// or login fails here.
        /// </summary>
        public Project3DMLRepository(DbDriver driver)
        {
            using (driver.OpenConnection())
            {
            }
        }
    }
}
