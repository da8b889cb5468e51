using EAS.Sessions;

namespace SessionImplementation
{
    /// <summary>
    /// One per managed thread.
    /// </summary>
    internal class DefaultSession : ISession
    {
    }
}
