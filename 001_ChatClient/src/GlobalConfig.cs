/*
 * Holds one lazily created, process-wide configuration object that carries the client view model.
 * GetConfiguration builds it under double-checked locking. ResetConfiguration drops it, so the
 * next GetConfiguration call creates a fresh instance with VMClient unset.
 */
namespace Bellanex.ChatClient
{
    public class GlobalConfig
    {
        private static GlobalConfig? Singleton = null;
        private static readonly object g_lock = new object();

        private GlobalConfig() {
            
        }
        public static GlobalConfig GetConfiguration()
        {
            if (Singleton == null)
            {
                lock (g_lock)
                {
                    if (Singleton == null)
                    {
                        Singleton = new GlobalConfig();
                    }
                }
            }
            return Singleton;
        }
        public static void ResetConfiguration()
        {
            if (Singleton != null)
            {
                lock (g_lock)
                {
                    Singleton = null;
                }
            }         
        }
        public ViewModelClient? VMClient;

    }
}
