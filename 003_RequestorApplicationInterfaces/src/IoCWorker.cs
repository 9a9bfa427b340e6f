using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Requestor.IoC
{
    /// <summary>
    /// Resolves the services and repositories of the program: an interface is served by the class of the
    /// program's assemblies that implements it (the one named like it, without the leading I, first), built
    /// through its widest public constructor with every parameter resolved the same way. The data context is
    /// shared by DbContextManager, so each call hands out a new instance.
    /// </summary>
    public static class IoCWorker
    {
        private static readonly ConcurrentDictionary<Type, Type> implementations = new ConcurrentDictionary<Type, Type>();
        private static Type[] programTypes;

        public static T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            Type implementation = implementations.GetOrAdd(type, FindImplementation);
            ConstructorInfo constructor = implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }

        private static Type FindImplementation(Type type)
        {
            if (!type.IsInterface && !type.IsAbstract)
            {
                return type;
            }
            Type[] candidates = ProgramTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && type.IsAssignableFrom(t)).ToArray();
            string name = type.IsInterface && type.Name.StartsWith("I") ? type.Name.Substring(1) : type.Name;
            Type found = candidates.FirstOrDefault(t => t.Name == name) ?? candidates.FirstOrDefault();
            if (found == null)
            {
                throw new InvalidOperationException("IoCWorker: no implementation of " + type.FullName);
            }
            return found;
        }

        private static Type[] ProgramTypes()
        {
            if (programTypes == null)
            {
                foreach (string folder in new[] { AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.RelativeSearchPath })
                {
                    if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) continue;
                    foreach (string file in Directory.GetFiles(folder, "Requestor*.dll"))
                    {
                        try { Assembly.Load(AssemblyName.GetAssemblyName(file)); } catch (BadImageFormatException) { }
                    }
                }
                programTypes = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a.GetName().Name.StartsWith("Requestor"))
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .ToArray();
            }
            return programTypes;
        }
    }
}
