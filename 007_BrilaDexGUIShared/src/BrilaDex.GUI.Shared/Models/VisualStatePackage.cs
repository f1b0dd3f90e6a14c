using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    [DataContract]
    public class VisualStatePackage
    {
        [DataMember]
        public VisualStateParameter[] Data { get; set; }

        public VisualStatePackage(VisualStateParameter[] data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// One host visual state parameter and its value as text
    /// </summary>
    [DataContract]
    public class VisualStateParameter
    {
        [DataMember]
        public HostParameter ParameterKey { get; set; }
        [DataMember]
        public string ParameterValue { get; set; }

        public VisualStateParameter(HostParameter parameterKey, string parameterValue)
        {
            ParameterKey = parameterKey;
            ParameterValue = parameterValue;
        }
    }
}
