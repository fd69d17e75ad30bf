/*
 * Loads a companion assembly that the running executable carries as a manifest resource. The
 * static constructor hooks both resolve events first and then calls Assembly.Load with the
 * resource name, which the AssemblyResolve handler answers. That handler reads the resource bytes,
 * passes them through StreamDecryptor.DecodeOrFallback and loads the result. ResourceResolve then
 * directs resource lookups that the loaded assembly can satisfy to it.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace KeywordCombi.Support
{
    class EmbeddedAssemblyLoader
    {
        static readonly Assembly embeddedAssembly;

        static EmbeddedAssemblyLoader()
        {
            // The handlers must be attached before the Load below, because that request is served
            // by OnAssemblyResolve.
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string s_dll_name = GetResourceName(assembly);
            embeddedAssembly = Assembly.Load(s_dll_name);
        }

        /// <summary>
        /// Calling this is enough to run the static constructor, which runs on first access to any
        /// static member.
        /// </summary>
        internal static void Preload()
        {
        }

        static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            // If nothing was loaded, this returns null.
            if (embeddedAssembly == null) return embeddedAssembly;
            foreach (var resource in embeddedAssembly.GetManifestResourceNames())
                if (resource == args.Name)
                    return embeddedAssembly;
            return null;
        }

        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string sDllName = GetResourceName(assembly);
            // StartsWith lets a full display name such as "Foo&, Culture=neutral" match the bare
            // "Foo&".
            if (args.Name.StartsWith(sDllName))
            {
                var target = assembly.GetManifestResourceStream(sDllName);
                byte[] block = StreamDecryptor.DecodeOrFallback(97L, target);
                return Assembly.Load(block);
            }
            return null;
        }

        static string GetResourceName(Assembly assembly)
        {
            var sDllName = assembly.FullName;
            // Keeps the simple name before the first comma and appends "&", so "Foo,
            // Culture=neutral" becomes "Foo&".
            int pos = sDllName.IndexOf(',');
            if (pos >= 0)
                sDllName = sDllName.Substring(0, pos);
            return sDllName + @"&";
        }
    }
}
