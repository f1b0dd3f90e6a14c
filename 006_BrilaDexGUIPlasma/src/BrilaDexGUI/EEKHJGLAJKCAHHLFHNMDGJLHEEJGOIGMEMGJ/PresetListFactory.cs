using BrilaDex.GUI.Plasma.Models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EEKHJGLAJKCAHHLFHNMDGJLHEEJGOIGMEMGJ
{
    internal static class PresetListFactory
    {
        public static List<Preset> CreatePresetList()
        {
            return (List<Preset>)Activator.CreateInstance(typeof(List<Preset>));
        }
    }
}
