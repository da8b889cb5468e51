using System;

namespace Actions
{
    static class Program
    {
        /// <summary>
        /// -debug runs MainService here until Enter; else the service host runs it.
        /// </summary>
        static void Main(string[] args)
        {
            AppHost host = new AppHost();
            if (args.Length > 0 && args[0] == "-debug")
            {
                host.RefreshService();
                Console.ReadLine();
            }
            else
            {
                host.StartService();
            }
        }
    }
}
