namespace QC_Rebar_Management
{
    /// <summary>
    /// The program's version number, shown in the title bar.
    /// </summary>
    public static class CommonAssemblyInfo
    {
        public const string Number = "1.0.0";
    }
}
