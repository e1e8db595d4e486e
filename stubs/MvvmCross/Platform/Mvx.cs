// Stand-in for MvvmCross 4.x (MvvmCross.Platform): the static IoC container and trace of Mvx.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<Type, Func<object>> Resolvers = new Dictionary<Type, Func<object>>();

        public static T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            object resolved;
            if (!TryResolve(type, out resolved))
                throw new InvalidOperationException("Failed to resolve type " + type.FullName);
            return resolved;
        }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            object value;
            var found = TryResolve(typeof(T), out value);
            resolved = (T)value;
            return found;
        }

        public static bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (Lock)
            {
                Resolvers.TryGetValue(type, out resolver);
            }
            resolved = resolver?.Invoke();
            return resolver != null;
        }

        public static bool CanResolve<T>() where T : class
        {
            lock (Lock)
            {
                return Resolvers.ContainsKey(typeof(T));
            }
        }

        public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            RegisterType(typeof(TInterface), typeof(TType));
        }

        public static void RegisterType(Type interfaceType, Type implementationType)
        {
            SetResolver(interfaceType, () => IocConstruct(implementationType));
        }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            SetResolver(typeof(TInterface), () => instance);
        }

        /// <summary>The factory runs once, on the first resolve.</summary>
        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            RegisterLazySingleton(typeof(TInterface), () => constructor());
        }

        public static void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            RegisterLazySingleton(typeof(TInterface), () => constructor());
        }

        public static void RegisterLazySingleton(Type type, Func<object> constructor)
        {
            var lazy = new Lazy<object>(constructor, true);
            SetResolver(type, () => lazy.Value);
        }

        /// <summary>Creates the type through its widest public constructor, resolving each parameter.</summary>
        public static object IocConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }

        /// <summary>Forgets every registration; a new setup starts from nothing.</summary>
        public static void Reset()
        {
            lock (Lock)
            {
                Resolvers.Clear();
            }
        }

        private static void SetResolver(Type type, Func<object> resolver)
        {
            lock (Lock)
            {
                Resolvers[type] = resolver;
            }
        }

        public static void Trace(string message, params object[] args)
        {
            MvxTrace.Trace(MvxTraceLevel.Diagnostic, null, message, args);
        }

        public static void Trace(MvxTraceLevel level, string message, params object[] args)
        {
            MvxTrace.Trace(level, null, message, args);
        }

        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            MvxTrace.Trace(level, tag, message, args);
        }

        public static void Warning(string message, params object[] args)
        {
            MvxTrace.Trace(MvxTraceLevel.Warning, null, message, args);
        }
    }
}
