/*
 * Deserializes a JSON array into a list of SoftwareInfo and reports success as a bool, so parse
 * errors never escape to the caller; when running in the designer, the constructor returns before
 * Initialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Network
{
    public class UpdaterDataParser
    {

        public UpdaterDataParser()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            Initialize();
        }

        public void Initialize()
        {
          
        }

     

        public bool TryParseVersionJson(string json, out List<SoftwareInfo> result)
        {
            try
            {
                // A JSON null literal yields a null list and still returns true; a null json
                // string throws and is caught below.
                result = JsonConvert.DeserializeObject<List<SoftwareInfo>>(json);
                return true;
            }
            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
                result = null;
                return false;
            }
        }

    }
}
