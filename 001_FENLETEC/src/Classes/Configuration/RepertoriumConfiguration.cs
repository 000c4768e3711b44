namespace FENLETEC.Classes.Configuration
{
    /// <summary>
    /// Ustawienia repertorium.
    /// </summary>
    public static class RepertoriumConfiguration
    {
        /// <summary>
        /// Folder plików aktów (*.not) starego edytora; "." dopóki folderu nie ustawiono.
        /// </summary>
        public static string OldEdytorPath { get; set; } = ".";
    }
}
