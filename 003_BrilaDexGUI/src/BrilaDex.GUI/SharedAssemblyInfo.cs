using System.Reflection;

[assembly: AssemblyCompany("BrilaDex Inc.")]
[assembly: AssemblyProduct("Pick, Look, Twist! Eye Heart You")]
[assembly: AssemblyCopyright("Copyright BrilaDex Inc. 2016")]
[assembly: AssemblyTrademark("BrilaDex Inc.")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("2.4.19009.14173")]
[assembly: AssemblyFileVersion("2.4.19009.14173")]
[assembly: AssemblyInformationalVersion("2.4.19009.14173-059293018")]
