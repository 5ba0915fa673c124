// Stand-in for the DarkArtsStudios ScreenshotCreator asset: its namespace only (scripts import it, use nothing).
namespace DarkArtsStudios.ScreenshotCreator { internal static class NamespacePlaceholder { } }
