// Stand-in for DevExpress.Mvvm and DevExpress.Mvvm.POCO (not the real library): ServiceContainer, ViewModelBase, the ISupport* interfaces and ViewModelSource, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DevExpress.Mvvm
{
    public interface ISupportParentViewModel
    {
        object ParentViewModel { get; set; }
    }

    public interface ISupportParameter
    {
        object Parameter { get; set; }
    }

    public interface IServiceContainer
    {
        void RegisterService(object service);
        void RegisterService(string key, object service);
        T GetService<T>() where T : class;
        T GetService<T>(string key) where T : class;
    }

    /// <summary>Holds services by the interfaces they implement; a lookup that fails here goes on to the parent container, and then to Default.</summary>
    public partial class ServiceContainer : IServiceContainer
    {
        private static readonly ServiceContainer defaultContainer = new ServiceContainer(null);
        private readonly List<KeyValuePair<string, object>> services = new List<KeyValuePair<string, object>>();
        private readonly Func<IServiceContainer> parent;

        public ServiceContainer(object owner) : this(owner, null) { }

        internal ServiceContainer(object owner, Func<IServiceContainer> parent)
        {
            Owner = owner;
            this.parent = parent;
        }

        public static IServiceContainer Default { get { return defaultContainer; } }

        public object Owner { get; private set; }

        public void RegisterService(object service) { RegisterService(null, service); }

        /// <summary>Adds the service; one registered later with the same key replaces it.</summary>
        public void RegisterService(string key, object service)
        {
            if (service == null) throw new ArgumentNullException("service");
            if (key != null) services.RemoveAll(pair => pair.Key == key);
            services.Add(new KeyValuePair<string, object>(key, service));
        }

        public T GetService<T>() where T : class { return GetService<T>(null); }

        public T GetService<T>(string key) where T : class
        {
            for (int i = services.Count - 1; i >= 0; i--)
            {
                var service = services[i].Value as T;
                if (service != null && (key == null || services[i].Key == key)) return service;
            }
            IServiceContainer next = parent != null ? parent() : null;
            if (next != null) { T found = next.GetService<T>(key); if (found != null) return found; }
            return this == defaultContainer ? null : defaultContainer.GetService<T>(key);
        }
    }

    /// <summary>Base of view models: property change notification, a parent view model, a parameter and a service container.</summary>
    public abstract partial class ViewModelBase : INotifyPropertyChanged, ISupportParentViewModel, ISupportParameter
    {
        private object parentViewModel;
        private object parameter;
        private ServiceContainer serviceContainer;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The view model's own services; a service not found here is looked for in the parent view model's container.</summary>
        protected ServiceContainer ServiceContainer
        {
            get
            {
                if (serviceContainer == null)
                    serviceContainer = new ServiceContainer(this, () => { var parentModel = parentViewModel as ViewModelBase; return parentModel != null ? parentModel.ServiceContainer : null; });
                return serviceContainer;
            }
        }

        public object ParentViewModel
        {
            get { return parentViewModel; }
            set
            {
                if (parentViewModel == value) return;
                // DevExpress ViewModelBase calls a virtual OnParentViewModelChanged at this point,
                // a hook this stub does not have.
                parentViewModel = value;
                RaisePropertyChanged("ParentViewModel");
            }
        }

        public object Parameter
        {
            get { return parameter; }
            set
            {
                if (Equals(parameter, value)) return;
                // Likewise no OnParameterChanged hook is called, which DevExpress ViewModelBase
                // provides for reacting to a new parameter.
                parameter = value;
                RaisePropertyChanged("Parameter");
            }
        }


        protected T GetService<T>() where T : class { return ServiceContainer.GetService<T>(); }
        protected T GetService<T>(string key) where T : class { return ServiceContainer.GetService<T>(key); }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}

namespace DevExpress.Mvvm.POCO
{
    /// <summary>
    /// Creates view models. As the real POCO mechanism does, the instance is of a subclass generated
    /// at run time: each public virtual property with a setter gets a setter that, when the value
    /// changes, stores it, calls the class's On[Property]Changed (with the old value, or without
    /// arguments) and raises PropertyChanged.
    /// </summary>
    public static partial class ViewModelSource
    {
        private static readonly System.Collections.Generic.Dictionary<Type, Type> proxies = new System.Collections.Generic.Dictionary<Type, Type>();
        private static System.Reflection.Emit.ModuleBuilder module;

        /// <summary>factory is the constructor call of T (as in <c>() => new T(a, b)</c>); its
        /// arguments are passed to the generated subclass's constructor.</summary>
        public static T Create<T>(System.Linq.Expressions.Expression<Func<T>> factory) where T : class
        {
            if (factory == null) throw new ArgumentNullException("factory");
            var creation = factory.Body as System.Linq.Expressions.NewExpression;
            // Sealed classes and factories that are not a plain constructor call of T get an
            // ordinary instance with no generated setters here, whereas DevExpress's
            // ViewModelSource rejects a sealed class with an exception.
            if (creation == null || creation.Constructor == null || creation.Type != typeof(T) || typeof(T).IsSealed)
                return factory.Compile()();
            var args = new object[creation.Arguments.Count];
            for (int i = 0; i < args.Length; i++)
                args[i] = System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Convert(creation.Arguments[i], typeof(object))).Compile().DynamicInvoke();
            return (T)Activator.CreateInstance(GetProxyType(typeof(T)), args);
        }

        public static T Create<T>() where T : class, new()
        {
            if (typeof(T).IsSealed) return new T();
            return (T)Activator.CreateInstance(GetProxyType(typeof(T)));
        }

        private static Type GetProxyType(Type type)
        {
            lock (proxies)
            {
                Type proxy;
                if (proxies.TryGetValue(type, out proxy)) return proxy;
                if (module == null)
                    module = System.Reflection.Emit.AssemblyBuilder.DefineDynamicAssembly(new System.Reflection.AssemblyName("DevExpress.Mvvm.POCO.Proxies"), System.Reflection.Emit.AssemblyBuilderAccess.Run).DefineDynamicModule("Proxies");
                proxy = BuildProxyType(type);
                proxies.Add(type, proxy);
                return proxy;
            }
        }

        private static Type BuildProxyType(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var tb = module.DefineType(type.FullName + "_" + Guid.NewGuid().ToString("N"), System.Reflection.TypeAttributes.Public | System.Reflection.TypeAttributes.Class, type);
            foreach (var ctor in type.GetConstructors(all))
            {
                if (!ctor.IsPublic && !ctor.IsFamily && !ctor.IsFamilyOrAssembly) continue;
                var parameters = Array.ConvertAll(ctor.GetParameters(), p => p.ParameterType);
                var cb = tb.DefineConstructor(System.Reflection.MethodAttributes.Public, System.Reflection.CallingConventions.Standard, parameters);
                var il = cb.GetILGenerator();
                il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
                for (int i = 1; i <= parameters.Length; i++) il.Emit(System.Reflection.Emit.OpCodes.Ldarg, i);
                il.Emit(System.Reflection.Emit.OpCodes.Call, ctor);
                il.Emit(System.Reflection.Emit.OpCodes.Ret);
            }
            var raise = type.GetMethod("RaisePropertyChanged", all, null, new[] { typeof(string) }, null);
            // Only property setters are generated; DevExpress also adds a command property for
            // each public method and implements further interfaces on the generated type, none of
            // which exist here.
            foreach (var property in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                var getter = property.GetGetMethod(true);
                var setter = property.GetSetMethod(true);
                if (getter == null || setter == null || !setter.IsVirtual || setter.IsFinal || setter.IsAbstract || setter.IsPrivate || property.GetIndexParameters().Length > 0) continue;
                var changed = type.GetMethod("On" + property.Name + "Changed", all, null, new[] { property.PropertyType }, null)
                    ?? type.GetMethod("On" + property.Name + "Changed", all, null, Type.EmptyTypes, null);
                var attributes = (setter.Attributes & System.Reflection.MethodAttributes.MemberAccessMask) | System.Reflection.MethodAttributes.Virtual | System.Reflection.MethodAttributes.HideBySig | System.Reflection.MethodAttributes.SpecialName;
                var mb = tb.DefineMethod(setter.Name, attributes, typeof(void), new[] { property.PropertyType });
                var il = mb.GetILGenerator();
                var old = il.DeclareLocal(property.PropertyType);
                var done = il.DefineLabel();
                il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
                il.Emit(System.Reflection.Emit.OpCodes.Call, getter);
                il.Emit(System.Reflection.Emit.OpCodes.Stloc, old);
                il.Emit(System.Reflection.Emit.OpCodes.Ldloc, old);
                if (property.PropertyType.IsValueType) il.Emit(System.Reflection.Emit.OpCodes.Box, property.PropertyType);
                il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
                if (property.PropertyType.IsValueType) il.Emit(System.Reflection.Emit.OpCodes.Box, property.PropertyType);
                il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(object).GetMethod("Equals", new[] { typeof(object), typeof(object) }));
                il.Emit(System.Reflection.Emit.OpCodes.Brtrue, done);
                // No On[Property]Changing method or PropertyChanging event is called before the
                // value is stored, both of which DevExpress POCO setters support.
                il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
                il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
                il.Emit(System.Reflection.Emit.OpCodes.Call, setter);
                if (changed != null)
                {
                    il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
                    if (changed.GetParameters().Length == 1) il.Emit(System.Reflection.Emit.OpCodes.Ldloc, old);
                    il.Emit(System.Reflection.Emit.OpCodes.Callvirt, changed);
                }
                // RaisePropertyChanged is looked up on the class, so a class without one gets
                // setters that call On[Property]Changed but raise no notification; the DevExpress
                // generated type implements INotifyPropertyChanged itself for any class.
                if (raise != null)
                {
                    il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
                    il.Emit(System.Reflection.Emit.OpCodes.Ldstr, property.Name);
                    il.Emit(System.Reflection.Emit.OpCodes.Call, raise);
                }
                il.MarkLabel(done);
                il.Emit(System.Reflection.Emit.OpCodes.Ret);
                tb.DefineMethodOverride(mb, setter);
            }
            return tb.CreateType();
        }
    }
}
