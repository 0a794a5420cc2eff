/*
 * English display text for menus and the maintenance banner, kept in static fields rather than
 * constants so it can be replaced at run time.
 */
namespace Client
{
    public static class GameLanguage
    {
        public static string ContextMenu_Use = "Use";
        public static string ContextMenu_MarkAsFavourite = "Mark as favourite";
        public static string ContextMenu_RemoveFavourite = "Remove favourite";
        public static string MaintenanceBannerDefaultSoon = "Server maintenance soon";
        public static string MaintenanceBannerSoonWord = "soon";
    }
}
