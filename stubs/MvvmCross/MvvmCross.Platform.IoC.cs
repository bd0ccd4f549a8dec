// Stands in for MvvmCross's IoC container: the Mvx facade, the CreatableTypes name scans and the resolve exception.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
	public static class Mvx
	{
		static readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();

		public static T Resolve<T>() where T : class => (T)Resolve(typeof(T));

		public static object Resolve(Type type)
		{
			Func<object> resolver;
			lock (_resolvers)
				if (!_resolvers.TryGetValue(type, out resolver))
					throw new MvxIoCResolveException("Failed to resolve type " + type.FullName);
			return resolver();
		}

		public static bool CanResolve<T>() => CanResolve(typeof(T));

		public static bool CanResolve(Type type)
		{
			lock (_resolvers) return _resolvers.ContainsKey(type);
		}

		// A later registration for a type replaces the earlier one.
		internal static void Register(Type type, Func<object> resolver)
		{
			lock (_resolvers) _resolvers[type] = resolver;
		}

		// The build runs on the first call; every call returns its result.
		internal static Func<object> Once(Func<object> build)
		{
			object instance = null;
			var gate = new object();
			return () => { lock (gate) return instance ??= build(); };
		}

		public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
			=> RegisterType(typeof(TInterface), typeof(TType));

		public static void RegisterType(Type type, Type implementation) => Register(type, () => IocConstruct(implementation));

		public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
			=> Register(typeof(TInterface), () => instance);

		public static void RegisterSingleton<TInterface>(Func<TInterface> factory) where TInterface : class
			=> Register(typeof(TInterface), Once(factory));

		public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
			=> Register(typeof(TInterface), Once(() => IocConstruct(typeof(TType))));

		public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
			=> RegisterSingleton((TInterface)IocConstruct(typeof(TType)));

		// Builds with the constructor of most parameters that can all be resolved or left to their defaults.
		public static object IocConstruct(Type type)
		{
			foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
			{
				var ps = ctor.GetParameters();
				if (ps.All(p => p.HasDefaultValue || CanResolve(p.ParameterType)))
					return ctor.Invoke(ps.Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue).ToArray());
			}
			throw new MvxIoCResolveException("No constructor of " + type.FullName + " has parameters that can all be resolved");
		}

		public static void Trace(string message) => MvxTrace.Trace(MvxTraceLevel.Diagnostic, "mvx", message);
	}
}

namespace MvvmCross.Platform.IoC
{
	public static class MvxTypeExtensions
	{
		// Concrete, non-generic classes that have a public constructor; static classes are abstract.
		public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
			=> assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructors().Length > 0);

		public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string suffix) => types.Where(t => t.Name.EndsWith(suffix));

		public static IEnumerable<Type> StartingWith(this IEnumerable<Type> types, string prefix) => types.Where(t => t.Name.StartsWith(prefix));

		public static IEnumerable<(Type[] Services, Type Implementation)> AsInterfaces(this IEnumerable<Type> types)
			=> types.Select(t => (t.GetInterfaces(), t));

		public static IEnumerable<(Type[] Services, Type Implementation)> AsTypes(this IEnumerable<Type> types)
			=> types.Select(t => (new[] { t }, t));

		// One instance per implementation, built on first resolve, shared by all its keys.
		public static void RegisterAsLazySingleton(this IEnumerable<(Type[] Services, Type Implementation)> pairs)
		{
			foreach (var (services, implementation) in pairs)
			{
				var resolver = Mvx.Once(() => Mvx.IocConstruct(implementation));
				foreach (var service in services)
					Mvx.Register(service, resolver);
			}
		}

		public static void RegisterAsDynamic(this IEnumerable<(Type[] Services, Type Implementation)> pairs)
		{
			foreach (var (services, implementation) in pairs)
				foreach (var service in services)
					Mvx.RegisterType(service, implementation);
		}
	}

	// Named only by the app's linker list.
	public class MvxPropertyInjector
	{
	}
}

namespace MvvmCross.Platform.Exceptions
{
	public class MvxIoCResolveException : Exception
	{
		public MvxIoCResolveException() { }
		public MvxIoCResolveException(string message) : base(message) { }
	}
}
