/// <summary>Reads the system clipboard through raylib.</summary>
public static class ClipboardHelper
{
    public static string GetClipboardText() => Raylib_cs.Raylib.GetClipboardText_() ?? "";
}
