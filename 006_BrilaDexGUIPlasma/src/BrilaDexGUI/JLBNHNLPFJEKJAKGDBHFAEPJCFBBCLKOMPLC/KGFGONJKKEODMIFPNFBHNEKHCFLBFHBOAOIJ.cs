using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace JLBNHNLPFJEKJAKGDBHFAEPJCFBBCLKOMPLC
{
    internal class DelegateBinder
    {
        internal static object targetModule;

        static DelegateBinder()
        {
            targetModule = Type.GetTypeFromHandle(CFJHKEAEFBAMNECACBCDONAKCBAEICAFJPEJ.BCHCEJPMLONOGNCJOEEGHKPABFGJEHLOOBAD.FBJKDGDBEJFLKGCPCCEEAONKKMFPMKMMNAFA(33554515)).Assembly.ManifestModule;
        }

        internal static void BindDelegates(int typemdt)
        {
            Type type = ((Module)targetModule).ResolveType((int)33554432 + typemdt);
            int num = 0;
            FieldInfo[] fields = type.GetFields();
            MethodInfo method;
            while (num < fields.Length)
            {
                FieldInfo fieldInfo = fields[num];
                method = (MethodInfo)((Module)targetModule).ResolveMethod(fieldInfo.MetadataToken + (int)100663296);
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
                num++;
            }
        }
    }
}
