using System.Collections.Generic;

namespace EvveMex.Video
{
   /// <summary>
   /// Process-wide cache with one BrabeNiaServer per config key, so callers passing the same key share
   /// one recorder object.
   /// </summary>
   internal class BrabeNiaServerCache
   {
      private static Dictionary<BrabeNiaServerConfig, BrabeNiaServer> _cache = new Dictionary<BrabeNiaServerConfig, BrabeNiaServer>();
      private static object _syncRoot = new object();

      private BrabeNiaServerCache()
      {
      }

      public static BrabeNiaServer GetServerObject(BrabeNiaServerConfig config)
      {
         BrabeNiaServer server = null;

         if (config != null)
         {
            lock (_syncRoot)
            {
               // create one if it doesnt exist
               if (!_cache.ContainsKey(config))
               {
                  _cache[config] = new BrabeNiaServer(new RecorderClassWrapper(config));
               }
               // Read under the lock too, so it never races with another thread's insert.
               server = _cache[config];
            }
         }
         return server;
      }
   }
}
