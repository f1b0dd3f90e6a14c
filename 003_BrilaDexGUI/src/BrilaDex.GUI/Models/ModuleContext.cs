using System;

/// <summary>
/// Module Context.
/// </summary>
namespace BrilaDex.GUI.Models
{
    //// @object
    //// ModuleContext.cs

    //// @created
    //// 07/07/2015

    //// @description
    //// Module context.  Contains version information and more.

    //// @function
    [Serializable()]
    public class ModuleContext : IEquatable<ModuleContext>
    {
        //// @method
        //// private string _uniqueID

        //// @created
        //// 08/05/2015 

        //// @description
        //// Module unique ID.

        //// @example
        //// _uniqueID

        private string _uniqueID;
        //// @end method

        //// @method
        //// public string UniqueID

        //// @created
        //// 08/05/2015 

        //// @description
        //// Unique ID of the module.

        //// @example
        //// UniqueID

        public string UniqueID { get { return _uniqueID; } set { _uniqueID = value; } }
        //// @end method

        //// @method
        //// private string _version

        //// @created
        //// 07/07/2015 

        //// @description
        //// Version

        //// @example
        //// _version

        private string _version;
        //// @end method

        //// @method
        //// public string Version

        //// @created
        //// 07/07/2015 

        //// @description
        //// Version access methods

        //// @example
        //// Version

        public string Version { get { return _version; } set { _version = value; } }
        //// @end 

        //// @method
        //// private string _displayVersion

        //// @created
        //// 09/22/2015 

        //// @description
        //// Display version.  Since these values are read from a config file, they must be object level access only.

        //// @example
        //// DisplayVersion

        private string _displayVersion;
        //// @end method

        //// @method
        //// public string DisplayVersion

        //// @created
        //// 09/22/2015 

        //// @description
        //// Display version.  Since these values are read from a config file, they must be object level access only.

        //// @example
        //// DisplayVersion

        public string DisplayVersion { get { return _displayVersion; } set { _displayVersion = value; } }
        //// @end method

        //// @method
        //// private string _name

        //// @created
        //// 08/12/2015 

        //// @description
        //// Module Name.

        //// @example
        //// _name

        private string _name;

        //// @method
        //// public string Name

        //// @created
        //// 07/07/2015 

        //// @description
        //// Name of the module.

        //// @example
        //// Name

        public string Name { get { return _name; } set { _name = value; } }
        //// @end method

        //// @method
        //// private string _description

        //// @created
        //// 08/12/2015 

        //// @description
        //// Description of module.

        //// @example
        //// _description

        private string _description;
        //// @end method

        //// @method
        //// public string Description

        //// @created
        //// 07/07/2015 

        //// @description
        //// Description of the module.

        //// @example
        //// Description

        public string Description { get { return _description; } set { _description = value; } }
        //// @end method

        //// @method
        //// private string _filePath

        //// @created
        //// 08/12/2015 

        //// @description
        //// FilePath.

        //// @example
        //// _filePath

        private string _filePath;
        //// @end method

        //// @method
        //// public string FilePath

        //// @created
        //// 07/07/2015

        //// @description
        //// File path to the object.

        //// @example
        //// FilePath

        public string FilePath { get { return _filePath; } set { _filePath = value; } }
        //// @end method

        //// @method
        //// private bool _isValid

        //// @created
        //// 08/12/2015 

        //// @description
        //// Valid.

        //// @example
        //// _isValid

        private bool _isValid;
        //// @end method

        //// @method
        //// public bool IsValid

        //// @created
        //// 07/07/2015 

        //// @description
        //// Module valid.

        //// @example
        //// IsValid

        public bool IsValid { get { return _isValid; } set { _isValid = value; } }
        //// @end method

        //// @method
        //// public ModuleContext

        //// @created
        //// 07/07/2015 

        //// @description
        //// Class Contructor.

        //// @example
        //// var context = new ModuleContext;

        public ModuleContext()
        {
            // UniqueID and Version start empty rather than null because GetHashCode and Equals
            // call methods on both. They must stay non-null after any setter call too. Name,
            // Description and FilePath are left null and are never read by equality or hashing.
            UniqueID = String.Empty;
            Version = String.Empty;
            DisplayVersion = String.Empty;
        }
        //// @end method

        //// @method
        //// GetHashCode

        //// @created
        //// 08/05/2015

        //// @description
        //// GetHashCode

        public override int GetHashCode()
        {
            // This is FNV-style mixing: -2128831035 is the 32-bit FNV offset basis 2166136261 read
            // as a signed int, and 16777619 is the FNV prime. Only UniqueID and Version feed in,
            // the same two fields Equals compares, so contexts that differ only in Name, FilePath
            // or IsValid hash alike. unchecked lets the multiplications wrap instead of throwing
            // in a checked build.
            return unchecked((((-2128831035 * 16777619) ^ UniqueID.GetHashCode()) * 16777619) ^ Version.GetHashCode());
        }
        //// @end method

        //// @method
        //// Equals

        //// @created
        //// 08/05/2015

        //// @description
        //// Equals

        public override bool Equals(object obj)
        {
            // as yields null for a null argument or any other type, and the typed Equals returns
            // false for null.
            return Equals(obj as ModuleContext);
        }
        //// @end method

        //// @method
        //// bool

        //// @created
        //// 08/05/2015

        //// @description 
        //// Checks if the two objects are equal.

        //// @example
        //// obj.Equals(new ModuleContext());

        //// @parameters
        //// ModuleContext obj / ModuleContext object used to verify equality with.

        //// @returns
        //// Boolean value of type bool.  true if equal.  false if not.

        public bool Equals(ModuleContext obj)
        {
            // Verify object isn't null
            if (obj == null)
                return false;

            //Is the parameters passed in null or empty?

            if (String.IsNullOrEmpty(obj.UniqueID))
                return false;

            //Are the ids the same?
            if (obj.UniqueID.Equals(UniqueID) == false)
                return false;

            // Equality needs a non-empty UniqueID on the argument, then ordinal, case-sensitive
            // matches of UniqueID and Version. A context with an empty UniqueID, such as a freshly
            // constructed one, is never equal to anything, itself included.
            return obj.Version.Equals(Version);
        }
        //// @end method
    }
    //// End Class
}
//// End Namespace
