namespace ThreeDML.Upload2DB.Properties
{
    public class Strings
    {
        /// <summary>
        /// Caption of the connection dialog's error box.
        /// </summary>
        public const string Upload3DML = "Upload 3DML";
    }
}
