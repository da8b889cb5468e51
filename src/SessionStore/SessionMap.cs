/*
 * Maps managed thread ids to the ISession objects AppHost hands out.
 */
using System.Collections.Generic;
using EAS.Sessions;

namespace SessionStore
{
    internal class SessionMap : Dictionary<long, ISession>
    {
    }
}
