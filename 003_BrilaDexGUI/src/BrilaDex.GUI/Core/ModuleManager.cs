/*
 * Finds module assemblies in a folder and inspects each one in a temporary AppDomain. It keeps
 * only the newest version of each module ID, then loads one chosen module into the main domain and
 * runs it. FindModules filters files and calls InspectModule, which passes a ModuleContext into
 * the temporary domain, runs InspectModuleInDomain there, reads the filled context back and
 * unloads the domain. ApplyModuleInfo replaces the name and description with localized text for
 * the registered module type. ModuleStarted stores the created module in a field that GetModule
 * and ExecuteModuleCommands use, so it has to run first.
 */
namespace BrilaDex.GUI.Core
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI;
    using BrilaDex.GUI.Abstract;
    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.Shared.Core;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Helpers;
    using BrilaDex.GUI.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Security.Policy;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;

    public class ModuleManager
    {
        private LocalizationManager localizationManager;
        private PmControls pmControls;
        private ClientVisualState clientVisualState;
        /// <summary>
        /// Read once in the constructor; every localized lookup in ApplyModuleInfo and
        /// ModuleStarted goes through this reference.
        /// </summary>
        private ResourceDictionary resources;
        /// <summary>
        /// Null until ModuleStarted creates an instance. Before that, ExecuteModuleCommands fails
        /// with a caught exception and returns false.
        /// </summary>
        private IModule module;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IModule GetModule()
        {
            return this.module;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleManager()
        {
            // All three types must already be registered in the default SimpleIoc container when a
            // ModuleManager is constructed.
            this.localizationManager = SimpleIoc.Default.GetInstance<LocalizationManager>();
            this.pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            this.clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            this.resources = this.localizationManager.CurrentDictionary;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ModuleContext> FindModules(string moduleDir)
        {
            List<ModuleContext> list = new List<ModuleContext>();
            PMExceptionHandler.LogMessage(string.Format(Strings.Locate_zdxecqgqcjn1, moduleDir), PMExceptionHandler.Level.Informational, "");
            try
            {
                if (Directory.Exists(moduleDir))
                {
                    // Files are matched twice: first by the file-system filter here, then by the
                    // regex on the bare file name below.
                    string[] files = Directory.GetFiles(moduleDir, PMConstants.ModuleFilter);
                    PMExceptionHandler.LogMessage(string.Format(Strings.Matchin_cifzzoq9mq2, moduleDir, files.Length), PMExceptionHandler.Level.Informational, "");
                    foreach (string str in files)
                    {
                        if (Regex.IsMatch(Path.GetFileName(str), PMConstants.ModuleSearchPattern, RegexOptions.Compiled))
                        {
                            ModuleContext context;
                            if (this.TryGetModuleContext(str, out context))
                            {
                                this.ApplyModuleInfo(context);
                                // Skips a context that Contains already finds in the list, so the
                                // same module is not logged or added twice.
                                if (!list.Contains(context))
                                {
                                    list.Add(context);
                                    PMExceptionHandler.LogMessage(string.Format(Strings.Found_oqsilqzaqqxm, context.Name, context.Version, context.UniqueID), PMExceptionHandler.Level.Informational, "");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A missing folder is created, and the method then returns an empty list
                    // rather than null.
                    Directory.CreateDirectory(moduleDir);
                }
                Dictionary<string, string> mostRecentModules = new Dictionary<string, string>();
                foreach (ModuleContext moduleContext in list)
                {
                    if (!mostRecentModules.Keys.Contains<string>(moduleContext.UniqueID))
                    {
                        mostRecentModules.Add(moduleContext.UniqueID, moduleContext.Version);
                    }
                    else
                    {
                        Version version = new Version(mostRecentModules[moduleContext.UniqueID]);
                        Version version2 = new Version(moduleContext.Version);
                        if (version2.CompareTo(version) > 0)
                        {
                            mostRecentModules[moduleContext.UniqueID] = moduleContext.Version;
                        }
                    }
                }
                // Keeps only the contexts whose version string equals the winner for their ID.
                // Older copies of a module drop out, while two files with the same ID and the same
                // version both remain.
                list = (from module in list
                    where mostRecentModules.ContainsKey(module.UniqueID) && mostRecentModules[module.UniqueID].Equals(module.Version)
                    select module).ToList<ModuleContext>();
            }
            catch (Exception exception2)
            {
                // Critical exceptions propagate. Any other failure, including a version string
                // that Version cannot parse, is logged and makes the whole result null, so callers
                // must handle null as well as an empty list.
                if (PMExceptionHandler.IsCritical(exception2))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception2, PMExceptionHandler.Level.Application, "");
                list = null;
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyModuleInfo(ModuleContext context)
        {
            if (context == null)
            {
                return;
            }
            // The default name is the text after the last separator in the assembly name. It is
            // used only if the switch below leaves str non-empty.
            string str = context.Name.Substring(context.Name.LastIndexOf(KeyString.FileSplit_kqgydpmkr) + 1);
            ModuleType type;
            // For an unregistered ID, TryGetValue leaves type at the enum's default value, and the
            // switch then picks whichever case matches that value.
            PMConstants.RegisteredModules.TryGetValue(context.UniqueID, out type);
            switch (type)
            {
                case ModuleType.FirmwareModule:
                    str = this.resources[KeyString.ModuleType_xyptloqcfawbgxq] as string;
                    context.Description = this.resources[KeyString.ModuleType_zzinpcfooscopxyn] as string;
                    break;

                case ModuleType.CustomModule:
                    str = this.resources[KeyString.Module_Name_qzcimr] as string;
                    context.Description = this.resources[KeyString.ModuleType_czbibjqfloqspf] as string;
                    break;

                case ModuleType.PortableModule:
                    str = this.resources[KeyString.ModuleType_dkpclr] as string;
                    context.Description = this.resources[KeyString.ModuleType_uzkjfahpeggbo] as string;
                    break;

                case ModuleType.StreamingAssets:
                    str = this.resources[KeyString.ModuleType_czbibjqfloqspfa] as string;
                    context.Description = this.resources[KeyString.ModuleType_aydono] as string;
                    break;

                default:
                    PMExceptionHandler.LogMessage(string.Format(Strings.Unable_tzrzgefengd), PMExceptionHandler.Level.Informational, "");
                    // Clearing str makes the check below keep context.Name unchanged, so the full
                    // assembly name is shown, not the shortened one.
                    str = string.Empty;
                    break;
            }
            // A resource that is missing or not a string also yields null here, which leaves the
            // name as it was. Description, by contrast, is assigned whatever the lookup returned.
            if (!string.IsNullOrEmpty(str))
            {
                context.Name = str;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryGetModuleContext(string c, out ModuleContext d)
        {
            return this.InspectModule(c, out d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ModuleStarted(string filePath, out bool userChoice)
        {
            bool flag = false;
            try
            {
                // Loads the assembly from its bytes into the current domain. Unlike the
                // inspection, GetTypes also returns non-public types.
                Type[] types = Assembly.Load(File.ReadAllBytes(filePath)).GetTypes();
                for (int index = 0; index < types.Length; index++)
                {
                    Type type = types[index];
                    if (!type.IsClass || !typeof(IModule).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    // Only the first class that implements IModule and yields an instance is used;
                    // the loop breaks right after it initializes.
                    this.module = Activator.CreateInstance(type) as IModule;
                    if (this.module == null)
                    {
                        continue;
                    }
                    // The controls-ready handler is attached only while Initialize runs, so events
                    // raised during initialization reach PmControls.
                    this.module.PMControlsReady += this.pmControls.PmControlsReadyEventHandler;
                    this.module.Initialize();
                    flag = true;
                    this.module.PMControlsReady -= this.pmControls.PmControlsReadyEventHandler;
                    break;
                }
                userChoice = true;
                this.clientVisualState.LoadedModule = this.module.GetModuleType();
                return flag;
            }
            catch (Exception exception)
            {
                // Detaches the handler when Initialize throws, so a failed module keeps no
                // subscription to PmControls.
                if (this.module != null)
                {
                    this.module.PMControlsReady -= this.pmControls.PmControlsReadyEventHandler;
                }
                if (PMExceptionHandler.IsCritical(exception))
                {
                    throw;
                }
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Application, "");
                // Asks the user whether to continue or quit. The answer goes out through
                // userChoice, but the method returns false either way.
                if (HelperMethods.ShowMessageWindow(this.resources[KeyString.ContinueQuit_yqpjiqwarrjyec] as string, this.resources[KeyString.LoadFailAction_xzqo] as string, MessageButtons.ContinueQuit, MessageBoxImage.Hand, new CancellationToken(), new CancellationToken()))
                {
                    userChoice = true;
                }
                else
                {
                    userChoice = false;
                }
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InspectModule(string c, out ModuleContext d)
        {
            PMExceptionHandler.LogMessage(string.Format(Strings.Preparing_vkdnqoxmz, c), PMExceptionHandler.Level.Informational, "");
            // The temporary domain uses the application's base directory, so the module's
            // dependencies resolve from the application folder.
            AppDomainSetup info = new AppDomainSetup();
            info.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain(c, null, info);
            PMExceptionHandler.LogMessage(string.Format(Strings.Inspekcqji_lhzzavkkl, c), PMExceptionHandler.Level.Informational, "");
            // The context starts out invalid. If the callback fails or never stores an update, the
            // context read back stays invalid and the file is rejected.
            ModuleContext context = new ModuleContext
            {
                Version = string.Empty,
                DisplayVersion = string.Empty,
                Name = string.Empty,
                FilePath = c,
                IsValid = false
            };
            // The context reaches the other domain only through SetData/GetData, so ModuleContext
            // must be able to cross the domain boundary.
            domain.SetData(PMConstants.ModuleContextKey, context);
            PMExceptionHandler.LogMessage(string.Format(Strings.Searhnikcxs_hyjucpxvt, c), PMExceptionHandler.Level.Informational, "");
            // The callback is static, so running it in the new domain does not carry this
            // ModuleManager instance across.
            domain.DoCallBack(new CrossAppDomainDelegate(InspectModuleInDomain));
            PMExceptionHandler.LogMessage(string.Format(Strings.Extracpikgomd_xzxxohipojnzq, c), PMExceptionHandler.Level.Informational, "");
            // Reads the context back because the callback works on its own copy and stores it
            // again under the same key.
            context = domain.GetData(PMConstants.ModuleContextKey) as ModuleContext;
            PMExceptionHandler.LogMessage(string.Format(Strings.Finishepith_iipifnencepatj, context.FilePath), PMExceptionHandler.Level.Informational, "");
            // Unloading discards the assembly loaded for inspection, so scanning does not keep
            // module assemblies loaded in the main domain.
            AppDomain.Unload(domain);
            if (!context.IsValid)
            {
                d = null;
                return false;
            }
            d = context;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InspectModuleInDomain()
        {
            // Runs inside the temporary domain. Every exception is swallowed, and any failure
            // before the final SetData leaves the outer context at its seeded, invalid values.
            try
            {
                ModuleContext data = AppDomain.CurrentDomain.GetData(PMConstants.ModuleContextKey) as ModuleContext;
                if (data == null)
                {
                    return;
                }
                Assembly assembly = Assembly.Load(File.ReadAllBytes(data.FilePath));
                bool isValid = false;
                Type[] exportedTypes = assembly.GetExportedTypes();
                for (int i = 0; i < exportedTypes.Length; i++)
                {
                    Type type = exportedTypes[i];
                    // Inspection considers only exported (public) types.
                    if (!type.IsClass || !typeof(IModule).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    // The module is instantiated only so that GetID can be called. The instance is
                    // dropped when the domain unloads.
                    IModule module = Activator.CreateInstance(type) as IModule;
                    if (module != null)
                    {
                        data.Name = assembly.GetName().Name;
                        data.Version = assembly.GetName().Version.ToString();
                        data.DisplayVersion = assembly.GetName().Version.ToString(2);
                        data.UniqueID = module.GetID();
                        Guid id;
                        // A module is valid only if its ID parses as a GUID and is not Guid.Empty.
                        // An unparseable ID still gets copied into the context but leaves IsValid
                        // false.
                        if (Guid.TryParse(data.UniqueID, out id) && !id.Equals(Guid.Empty))
                        {
                            isValid = true;
                        }
                    }
                    // Stops at the first class that implements IModule, even when CreateInstance
                    // did not produce an IModule, so later candidates are never tried.
                    break;
                }
                data.IsValid = isValid;
                // Stores the updated context back under the same key so InspectModule can read it
                // from the outer domain.
                AppDomain.CurrentDomain.SetData(PMConstants.ModuleContextKey, data);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExecuteModuleCommands(object[] args)
        {
            // Every exception from Execute, including a null module, is logged and turned into
            // false. Unlike the other methods here, critical exceptions are not rethrown.
            bool flag = true;
            try
            {
                this.module.Execute(args);
            }
            catch (Exception exception)
            {
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Application, "");
                flag = false;
            }
            return flag;
        }
    }
}
