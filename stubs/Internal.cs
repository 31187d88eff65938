// Stand-in for the runtime namespace Microsoft.SmallBasic.Library.Internal: the program's start and end.
namespace Microsoft.SmallBasic.Library.Internal;

public static class SmallBasicApplication
{
    public static void BeginProgram()
    {
    }

    public static void EndProgram() => System.Environment.Exit(0);
}
