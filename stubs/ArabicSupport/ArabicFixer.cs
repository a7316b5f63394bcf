// Stand-in for the outside ArabicSupport library (right-to-left shaping of Arabic text).
// UIController.cs names the namespace and calls nothing in it.
namespace ArabicSupport
{
    public static class ArabicFixer
    {
    }
}
