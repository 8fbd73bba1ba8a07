using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Threading;

    internal class EmbeddedAssemblyLoader 
    {
      private static object syncRoot = new object();
      private static int initialized;
      private static Hashtable assemblies;
      
      private delegate string ResourceNameProvider();
      private static ResourceNameProvider resourceNameProvider = new ResourceNameProvider(GetResourceName);
      
      static EmbeddedAssemblyLoader()
      {
      }
      public EmbeddedAssemblyLoader() {}
      public static void Initialize() {
        if (initialized == 0)
        {
          Monitor.Enter(syncRoot);
          try 
          {
            if (initialized == 0) {
              AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
              initialized = 1;
            }
          } finally {
            Monitor.Exit(syncRoot);
          }
        }
      }
      
      public static string GetResourceName() {
        char[] chars = "Èæîæ".ToCharArray();
        for (int i = chars.Length -1; i >= 0; i--) {
          chars[i] = (char)(chars[i] ^ (char)128);
        }
        return new string(chars);
      }
      
      private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e) {
        if (assemblies == null) {
          Monitor.Enter(syncRoot); try { 
          if (assemblies == null)
          {
            Stream stream = typeof(EmbeddedAssemblyLoader).Assembly.GetManifestResourceStream(resourceNameProvider());
            if (stream != null) LoadAssemblies(stream);
          }
          } finally {Monitor.Exit(syncRoot);}
        }
        return assemblies == null ? null : (Assembly)assemblies[e.Name];
      }
      
      private static void LoadAssemblies(Stream stream) {
        MemoryStream memory = StreamUtility.ToMemoryStream(stream);
        BinaryReader reader = new BinaryReader(memory);
        int count = reader.ReadInt32() ^ 581386635;
        Hashtable loaded = new Hashtable();
        for (int index = 0; index < count; index++)
        {
          string encodedName = reader.ReadString();
          char[] name = new char[encodedName.Length];
          for (int position = 0; position < name.Length; position++)
          {
            name[position] = (char)(encodedName[position] ^ 3882);
          }
          int length = reader.ReadInt32() ^ 65846722;
          byte[] data = new byte[length];
          reader.Read(data, 0, data.Length);
          loaded[new string(name)] = Assembly.Load(data);
        }
        // Published only when full, since resolvers outside the lock read it.
        assemblies = loaded;
      }
    }
