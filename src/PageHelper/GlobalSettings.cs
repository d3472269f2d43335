namespace CalmeVia.PageHelper
{
    public class GlobalSettings
    {
        public bool is64bits { get; set; }
    }
}
