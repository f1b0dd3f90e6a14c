using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Shared.Core
{
    /// <summary>
    ///     Class which is used to detect the presence of plugins and also to de-serialize them
    /// </summary>
    public class PluginProxy : MarshalByRefObject
    {
        #region Public Methods

        /// <summary>
        ///     Load the plugins in the private app domain loading them and reading them instead of loading them to the main
        ///     app-domain
        ///     thus preventing the lock since the main application has a hard reference to them.
        ///     This method is loading the plugins into a separate app domain and gathering all the plugination information in a
        ///     plugin proxy context thus
        ///     preventing the original application domain to lock the loaded plugins preventing them to be updated
        /// </summary>
        public PluginProxyContext SearchForPossiblePlugins(string pluginDir)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                // tells our custom domain to spy on binding redirects and codebase from config file
                DisallowApplicationBaseProbing = false,
                DisallowBindingRedirects = false
            };

            var appDomain = AppDomain.CreateDomain(SharedConstants.PluginsAppDomainName, null, setup);
            var ppc = new PluginProxyContext {Path = pluginDir, PluginsFound = null};
            appDomain.SetData(SharedConstants.PluginContextKey, ppc);
            appDomain.DoCallBack(GetPluginsInfoCallback);
            ppc = appDomain.GetData(SharedConstants.PluginContextKey) as PluginProxyContext;
            AppDomain.Unload(appDomain);
            return ppc;
        }

        /// <summary>
        ///     Get the plugin information for all the plugins in specified plugin directory
        /// </summary>
        private static void GetPluginsInfoCallback()
        {
            var ppc = AppDomain.CurrentDomain.GetData(SharedConstants.PluginContextKey) as PluginProxyContext;
            try
            {
                if (ppc != null)
                {
                    //Initialize the directory for the plugins
                    if (Directory.Exists(ppc.Path))
                    {
                        ppc.PluginsFound = new List<IPluginContext>();
                        //Check for new assemblies on the hard drive
                        var files = Directory.GetFiles(ppc.Path, SharedConstants.PluginFilter, SearchOption.AllDirectories);

                        if (files != null && files.Length > 0)
                        {
                            foreach (var fileName in files)
                            {
                                try
                                {
                                    IPluginContext pluginInfo = new PluginContext();
                                    var asm = Assembly.LoadFrom(fileName);
                                    var filenameWithoutExt = asm.GetName().Name;
                                    Type possibleType;
                                    try
                                    {
                                        possibleType = asm.GetType(filenameWithoutExt + "." + SharedConstants.PluginEntryPointClass);
                                        if (possibleType == null)
                                            continue;
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                    if (possibleType.IsClass && typeof (IPlugin).IsAssignableFrom(possibleType))
                                    {
                                        //Push the type on the plugin context stack to map it into the client host
                                        var pluginInstance = Activator.CreateInstance(possibleType) as IPlugin;
                                        if (pluginInstance != null)
                                        {
                                            pluginInfo.FilePath = fileName;
                                            pluginInfo.Name = pluginInstance.GetName();
                                            pluginInfo.IsExecutable = pluginInstance.GetIsExecutable();
                                            pluginInfo.Description = pluginInstance.GetDescription();
                                            pluginInfo.Version = pluginInstance.GetPluginVersion();
                                            pluginInfo.UniqueID = pluginInstance.GetPluginID();
                                            if (!ppc.PluginsFound.Contains(pluginInfo))
                                                ppc.PluginsFound.Add(pluginInfo);
                                        }
                                    }
                                }

                                catch (Exception ex)
                                {
                                    if (PMExceptionHandler.IsCritical(ex))
                                        throw;
                                    PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error);
                                }
                            }
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(ppc.Path);
                    }
                    AppDomain.CurrentDomain.SetData(SharedConstants.PluginContextKey, ppc);
                }
            }

            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error);
                AppDomain.CurrentDomain.SetData(SharedConstants.PluginContextKey, ppc);
            }
        }

        /// <summary>
        ///     Loads a plugin from a .dll file and extract it's plugin information from it. This method loads the plugin into
        ///     an isolated app-domain
        ///     thus preventing the original application domain from locking the assembly file. Thus enabling updates to be
        ///     possible
        /// </summary>
        /// <param name="pluginPath">The path of the plugin to be loaded</param>
        /// <returns>Plugin context that contains all the information about the plugin obtained from it's assembly</returns>
        public PluginProxyContext GetSpecificPluginInfo(string pluginPath)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                // tells our custom domain to spy on binding redirects and codebase from config file
                DisallowApplicationBaseProbing = false,
                DisallowBindingRedirects = false
            };

            var appDomain = AppDomain.CreateDomain(SharedConstants.PluginsAppDomainName, null, setup);
            var ppc = new PluginProxyContext { Path = pluginPath, PluginsFound = null };
            appDomain.SetData(SharedConstants.PluginContextKey, ppc);
            appDomain.DoCallBack(GetSpecificPluginInfoCallback);
            ppc = appDomain.GetData(SharedConstants.PluginContextKey) as PluginProxyContext;
            AppDomain.Unload(appDomain);
            return ppc;
        }

        /// <summary>
        ///     Gets the plugin information for a specific version having the full path to it
        /// </summary>
        private static void GetSpecificPluginInfoCallback()
        {
            var ppc = AppDomain.CurrentDomain.GetData(SharedConstants.PluginContextKey) as PluginProxyContext;
            try
            {
                if (ppc != null)
                {
                    var fileName = ppc.Path;

                    if (File.Exists(fileName))
                    {
                        ppc.PluginsFound = new List<IPluginContext>();
                        try
                        {
                            IPluginContext pluginInfo = new PluginContext();
                            var pluginAssembly = Assembly.LoadFrom(fileName);
                            //find all instances of IPlugin in the collection
                            var types = pluginAssembly.GetExportedTypes();
                            foreach (var type in types)
                                if (type.IsClass && typeof(IPlugin).IsAssignableFrom(type))
                                {
                                    //Push the type on the plugin context stack to map it into the client host
                                    var pluginInstance = Activator.CreateInstance(type) as IPlugin;
                                    if (pluginInstance == null)
                                        break;
                                    pluginInfo.FilePath = fileName;
                                    pluginInfo.Name = pluginInstance.GetName();
                                    pluginInfo.IsExecutable = pluginInstance.GetIsExecutable();
                                    pluginInfo.Description = pluginInstance.GetDescription();
                                    pluginInfo.Version = pluginInstance.GetPluginVersion();
                                    pluginInfo.UniqueID = pluginInstance.GetPluginID();
                                    if (ppc.PluginsFound.Contains(pluginInfo))
                                        break;
                                    ppc.PluginsFound.Add(pluginInfo);
                                    break;
                                }
                        }

                        catch (Exception ex)
                        {
                            if (PMExceptionHandler.IsCritical(ex))
                                throw;
                            PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error);
                        }
                    }

                    else
                        Directory.CreateDirectory(Path.GetDirectoryName(ppc.Path));

                    AppDomain.CurrentDomain.SetData(SharedConstants.PluginContextKey, ppc);
                }
            }

            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error);
                AppDomain.CurrentDomain.SetData(SharedConstants.PluginContextKey, ppc);
            }
        }

        #endregion
    }
}
