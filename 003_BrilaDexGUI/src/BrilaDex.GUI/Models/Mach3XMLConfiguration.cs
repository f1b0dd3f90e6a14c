/// <summary>
/// Mach3 configuration class.  Used for allowing a user to save values for ports inversions and more.
/// </summary>
namespace BrilaDex.GUI.Models
{
    //// @object
    //// Mach3XMLConfiguration

    //// @created
    //// 09/22/2017

    //// @description
    //// Mach3 Configuration Class.

    //// @function
    public partial class Mach3XMLConfiguration
    {
        //// @function
        public partial class PreferencesAttribute
        {
            //// @method
            //// private int GetPortByID

            //// @created
            //// 09/11/2017 

            //// @description
            //// Gets the port number based on the ID for the output.

            //// @parameters
            //// int portID / int.  Port ID number.  Ex: 2

            //// @returns
            //// Int value of port.

            //// @example
            //// int port = GetPortByID(20);

            private int GetPortByID(int portID)
            {
                // Logic for retrieving port ID value.
                switch (portID)
                {
                    // IDs are one-based and the cases run without gaps from 1, so an ID of 0
                    // reaches no output and falls through to the default branch.
                    case 1:
                        {
                            // Example: GetPortByID(1) returns whatever Output1Port holds at the
                            // moment of the call, because the switch reads the property on every
                            // call and so sees any later change to it.
                            return Output1Port;
                        }
                    case 2:
                        {
                            return Output2Port;
                        }
                    case 3:
                        {
                            return Output3Port;
                        }
                    case 4:
                        {
                            return Output4Port;
                        }
                    case 5:
                        {
                            return Output5Port;
                        }
                    case 6:
                        {
                            return Output6Port;
                        }
                    case 7:
                        {
                            return Output7Port;
                        }
                    case 8:
                        {
                            return Output8Port;
                        }
                    case 9:
                        {
                            return Output9Port;
                        }
                    // Each case number matches the digit in the property it returns, so ID 10
                    // reads Output10Port. An output added past 20 needs a case here and a matching
                    // case in GetInvertedValueByID, or its ID lands on the default branch.
                    case 10:
                        {
                            return Output10Port;
                        }
                    case 11:
                        {
                            return Output11Port;
                        }
                    case 12:
                        {
                            return Output12Port;
                        }
                    case 13:
                        {
                            return Output13Port;
                        }
                    case 14:
                        {
                            return Output14Port;
                        }
                    case 15:
                        {
                            return Output15Port;
                        }
                    case 16:
                        {
                            return Output16Port;
                        }
                    case 17:
                        {
                            return Output17Port;
                        }
                    case 18:
                        {
                            return Output18Port;
                        }
                    case 19:
                        {
                            return Output19Port;
                        }
                    case 20:
                        {
                            // Twenty is the highest ID handled, so GetPortByID(21) skips every
                            // case.
                            return Output20Port;
                        }
                    // Any ID outside 1 through 20, such as 0, -1 or 21, ends here. The method
                    // returns a value instead of throwing, so it never fails on an unknown ID.
                    default:
                        {
                            // An unknown ID gets Constants.PMConstants.Int32DefaultValue as its
                            // marker. A stored port equal to that constant looks the same, so the
                            // return value alone cannot tell the two cases apart.
                            return Constants.PMConstants.Int32DefaultValue;
                        }
                }
            }
            //// @end method

            //// @method
            //// private int GetInvertedValueByID

            //// @created
            //// 09/11/2017 

            //// @description
            //// Gets the inverted value based on the ID for the output.

            //// @parameters
            //// int portID / int.  Port ID number.  Ex: 2

            //// @returns
            //// Int inverted value of the output.

            //// @example
            //// int inverted = GetInvertedValueByID(20);

            private int GetInvertedValueByID(int portID)
            {
                // This switch uses the same 1 through 20 numbering as GetPortByID. One ID
                // therefore picks the port and the inversion setting of the same output, so the
                // two can be read as a pair.
                switch (portID)
                {
                    case 1:
                        {
                            // The inversion setting comes back as an int, not a bool, and is
                            // passed on as stored. ID 1 gives Output1Inverted.
                            return Output1Inverted;
                        }
                    case 2:
                        {
                            return Output2Inverted;
                        }
                    case 3:
                        {
                            return Output3Inverted;
                        }
                    case 4:
                        {
                            return Output4Inverted;
                        }
                    case 5:
                        {
                            return Output5Inverted;
                        }
                    case 6:
                        {
                            return Output6Inverted;
                        }
                    case 7:
                        {
                            return Output7Inverted;
                        }
                    case 8:
                        {
                            return Output8Inverted;
                        }
                    case 9:
                        {
                            return Output9Inverted;
                        }
                    // ID 10 gives Output10Inverted, so the case number and the digit in the name
                    // stay in step, as in the port lookup.
                    case 10:
                        {
                            return Output10Inverted;
                        }
                    case 11:
                        {
                            return Output11Inverted;
                        }
                    case 12:
                        {
                            return Output12Inverted;
                        }
                    case 13:
                        {
                            return Output13Inverted;
                        }
                    case 14:
                        {
                            return Output14Inverted;
                        }
                    case 15:
                        {
                            return Output15Inverted;
                        }
                    case 16:
                        {
                            return Output16Inverted;
                        }
                    case 17:
                        {
                            return Output17Inverted;
                        }
                    case 18:
                        {
                            return Output18Inverted;
                        }
                    case 19:
                        {
                            return Output19Inverted;
                        }
                    case 20:
                        {
                            // Twenty is also the last ID handled here. Both switches must keep the
                            // same upper bound for each output's port and inversion to stay
                            // paired.
                            return Output20Inverted;
                        }
                    // As in GetPortByID, an out-of-range ID falls here without an exception.
                    default:
                        {
                            // An unknown ID gets the same Int32DefaultValue marker as in the port
                            // lookup. A caller reading both values for ID 25 gets that marker
                            // twice, not a mix of real and default values.
                            return Constants.PMConstants.Int32DefaultValue;
                        }
                }
            }
            //// @end method
        }
        //// End Function
    }
    //// End Class
}
//// End Namespace
