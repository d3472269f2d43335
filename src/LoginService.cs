using System.Collections.Generic;

namespace CalmeVia
{
    public static class LoginService
    {
        public static KeyValuePair<bool, string> SignIn(string email, string password)
        {
            return PortalClient.Post("/api/signin", new { email, password });
        }

        public static KeyValuePair<bool, string> ChangePassword(string email, string currentPassword, string newPassword)
        {
            return PortalClient.Post("/api/password", new { email, currentPassword, newPassword });
        }
    }
}
