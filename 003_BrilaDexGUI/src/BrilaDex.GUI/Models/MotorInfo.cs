using System;

/// <summary>
/// Motor information object.
/// </summary>
namespace BrilaDex.GUI.Models
{
    //// @object
    //// MotorInfo.cs

    //// @created
    //// 08/30/2015

    //// @description
    //// Motor information object.

    //// @function
    public class MotorInfo
    {
    #region Member Variables

        #region Public Variables

            #region Member Function Variables

            //// @method
            //// _id

            //// @created
            //// 08/30/2015 

            //// @description
            //// Motor number id.

            //// @example
            //// _id

            private int _id;

        //// @end method

            //// @method
            //// public int ID

            //// @created
            //// 08/30/2015 

            //// @description
            //// Motor Number ID.

            //// @example
            //// ID

            public int ID { get { return _id; } set { _id = value; } }
    //// @end method

            //// @method
            //// private string _name

            //// @created
            //// 08/30/2015 

            //// @description
            //// Motor Name.

            //// @example
            //// _name

            private string _name;
    //// @end method

            //// @method
            //// public string Name

            //// @created
            //// 08/30/2015 

            //// @description
            //// Name of the motor.

            //// @example
            //// Name

            public string Name { get { return _name; } set { _name = value; } }
    //// @end method

    //// @method
    //// _mapped

    //// @created
    //// 08/30/2015 

    //// @description
    //// Bool value, true if mapped for moving.

    //// @example
    //// _mapped

    private bool _mapped;
    //// @end method

    //// @method
    //// public bool Mapped

    //// @created
    //// 08/30/2015 

    //// @description
    //// Mapped.

    //// @example
    //// Mapped

    public bool Mapped { get { return _mapped; } set { _mapped = value; } }
    //// @end method

    //// @method
    //// _parentAxisID 

    //// @created
    //// 02/17/2016

    //// @description
    //// Parent Axis ID

    //// @example
    //// ParentAxisID

    private int _parentAxisID;
    //// @end method

    //// @method
    //// public int ParentAxisID

    //// @created
    //// 02/17/2016

    //// @description
    //// Parent axis that this motor is associated with.

    //// @example
    //// ParentAxisID

    public int ParentAxisID { get { return _parentAxisID; } set { _parentAxisID = value; } }
    //// @end method

            #endregion

        #endregion
        #endregion

    #region Methods

        #region Public Methods

        //// @method
        //// MotorInfo()

        //// @created
        //// 08/30/2015

        //// @description
        //// Motor Info Class Constructor.

            public MotorInfo()
            {
            // ID starts at int.MinValue rather than 0 so an unassigned motor can be told apart
            // from one numbered 0. ParentAxisID is not set here, so it stays 0.
            ID = int.MinValue;
            Name = String.Empty;
            Mapped = false;
        }
        //// @end method

        //// @method
        //// public MotorInfo(int motorID, string motorName, bool mapped)

        //// @created
        //// 08/30/2015

        //// @description
        //// Motor Info Contructor.

        //// @parameters
        //// int motorID / Motor ID
        //// string motorName / Motor Name
        //// bool mapped / Mapped

        public MotorInfo(int motorID, string motorName, bool mapped)
        {
            // Nothing is checked here: motorName may be null, unlike the empty string the default
            // constructor gives. ParentAxisID is left at 0 and has to be set after construction.
            ID = motorID;
            Name = motorName;
            Mapped = mapped;
        }
        //// @end method

        #endregion

        #endregion
    }
    //// End Class
}
//// End Namespace
