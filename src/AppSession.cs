namespace CalmeVia
{
    public static class AppSession
    {
        public static string email = "";
        public static bool logout = false;
    }
}
