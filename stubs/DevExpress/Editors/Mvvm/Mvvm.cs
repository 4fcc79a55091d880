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
    /// <summary>Creates view models; the instance the factory makes is used as is (no generated subclass).</summary>
    public static partial class ViewModelSource
    {
        public static T Create<T>(Func<T> factory) where T : class
        {
            if (factory == null) throw new ArgumentNullException("factory");
            return factory();
        }

        public static T Create<T>() where T : class, new() { return new T(); }
    }
}
