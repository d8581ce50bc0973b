namespace VCardFromCSV
{
    /// <summary>
    /// Maps a CSV column to the vCard field it fills
    /// </summary>
    public class MappingClass
    {
        public string ExcelColumn { get; set; }
        public string VCardColumn { get; set; }
    }
}
