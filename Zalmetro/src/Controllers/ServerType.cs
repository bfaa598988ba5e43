namespace Zalmetro.Controllers
{
    /// <summary>
    /// Values of ServerData.Type, which indexes ServerData.ServerTypes.
    /// </summary>
    public static class ServerType
    {
        /// <summary>
        /// "Second Life (compatible)": a virtual world a viewer can log in to.
        /// </summary>
        public const int Viewer = 0;

        /// <summary>
        /// "Simulator": agents run without avatars.
        /// </summary>
        public const int Evt = 1;
    }
}
