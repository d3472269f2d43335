// Stand-in for the launcher's table of hidden strings. It decodes nothing: each id is answered
// with the id itself as text.
namespace CalmeVia;

public static class StringResolver
{
    public static string ResolveString(int id) => id.ToString();
}
