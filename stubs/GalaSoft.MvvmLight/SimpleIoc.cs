// Stand-in for MvvmLightLibs' GalaSoft.MvvmLight.Ioc.SimpleIoc, not served; it acts as the CommonServiceLocator IServiceLocator.
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;

namespace GalaSoft.MvvmLight.Ioc
{
    public partial class SimpleIoc : IServiceLocator
    {
        // Per registered type: the factory of each key (null key = default instance) and the instances created so far
        private readonly Dictionary<Type, Dictionary<string, Func<object>>> _factories = new Dictionary<Type, Dictionary<string, Func<object>>>();
        private readonly Dictionary<Type, Dictionary<string, object>> _instances = new Dictionary<Type, Dictionary<string, object>>();
        private readonly object _syncLock = new object();

        public static SimpleIoc Default { get; } = new SimpleIoc();

        public void Register<TClass>(bool createInstanceImmediately = false) where TClass : class
        {
            Register(typeof(TClass), null, () => Create(typeof(TClass)));
            if (createInstanceImmediately)
                GetInstance<TClass>();
        }

        public void Register<TClass>(Func<TClass> factory, string key) where TClass : class
        {
            Register(typeof(TClass), key, factory);
        }

        private void Register(Type type, string key, Func<object> factory)
        {
            lock (_syncLock)
            {
                if (!_factories.TryGetValue(type, out var byKey))
                    _factories[type] = byKey = new Dictionary<string, Func<object>>();
                if (byKey.ContainsKey(key ?? string.Empty))
                    throw new InvalidOperationException("There is already a class registered for " + type.FullName);
                byKey[key ?? string.Empty] = factory;
            }
        }

        public bool IsRegistered<T>(string key = null)
        {
            lock (_syncLock)
                return _factories.TryGetValue(typeof(T), out var byKey) && (key == null || byKey.ContainsKey(key));
        }

        public bool ContainsCreated<TClass>()
        {
            lock (_syncLock)
                return _instances.TryGetValue(typeof(TClass), out var byKey) && byKey.Count > 0;
        }

        public void Unregister<TClass>() where TClass : class
        {
            lock (_syncLock)
            {
                _factories.Remove(typeof(TClass));
                _instances.Remove(typeof(TClass));
            }
        }

        public object GetInstance(Type serviceType, string key)
        {
            Func<object> factory;
            lock (_syncLock)
            {
                if (_instances.TryGetValue(serviceType, out var created) && created.TryGetValue(key ?? string.Empty, out var instance))
                    return instance;
                if (!_factories.TryGetValue(serviceType, out var byKey) || !byKey.TryGetValue(key ?? string.Empty, out factory))
                    throw new ActivationException("Type not found in cache: " + serviceType.FullName);
            }
            var result = factory();
            lock (_syncLock)
            {
                if (!_instances.TryGetValue(serviceType, out var created))
                    _instances[serviceType] = created = new Dictionary<string, object>();
                if (created.TryGetValue(key ?? string.Empty, out var existing))
                    return existing;
                created[key ?? string.Empty] = result;
            }
            return result;
        }

        public object GetInstance(Type serviceType)
        {
            return GetInstance(serviceType, null);
        }

        public object GetService(Type serviceType)
        {
            return GetInstance(serviceType, null);
        }

        public TService GetInstance<TService>()
        {
            return (TService)GetInstance(typeof(TService), null);
        }

        public TService GetInstance<TService>(string key)
        {
            return (TService)GetInstance(typeof(TService), key);
        }

        public IEnumerable<object> GetAllInstances(Type serviceType)
        {
            List<string> keys;
            lock (_syncLock)
                keys = _factories.TryGetValue(serviceType, out var byKey) ? byKey.Keys.ToList() : new List<string>();
            return keys.Select(k => GetInstance(serviceType, k)).ToList();
        }

        public IEnumerable<TService> GetAllInstances<TService>()
        {
            return GetAllInstances(typeof(TService)).Cast<TService>();
        }

        // Constructor injection: the public constructor with the fewest parameters, each resolved from the container
        private object Create(Type type)
        {
            var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => GetInstance(p.ParameterType, null)).ToArray());
        }
    }
}
