// Stand-in for MvvmLightLibs' SimpleIoc (not served): the keyed Unregister the pendant plug-in calls.
namespace GalaSoft.MvvmLight.Ioc
{
    public partial class SimpleIoc
    {
        /// <summary>
        /// Removes the registration of the key and its instance; the type's other keys stay.
        /// </summary>
        public void Unregister<TClass>(string key) where TClass : class
        {
            lock (_syncLock)
            {
                if (_factories.TryGetValue(typeof(TClass), out var byKey))
                    byKey.Remove(key ?? string.Empty);
                if (_instances.TryGetValue(typeof(TClass), out var created))
                    created.Remove(key ?? string.Empty);
            }
        }
    }
}
