using System;
using System.CodeDom.Compiler;

using CommonTypes = BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// This class is used to model the command header
    /// </summary>
    [Serializable]
    public class CMDHeader
    {
        /// <summary>
        /// Gets or sets the length of the packet.
        /// </summary>
        /// <value>The length of the packet.</value>
        public UInt16 PacketLength { get; set; }
        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public CommonTypes.PMCommand Command { get; set; }
        /// <summary>
        /// Gets or sets the cmd modifiers.
        /// </summary>
        /// <value>The cmd modifiers.</value>
        public CommonTypes.CMDModifiers Modifiers { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CMDHeader"/> class.
        /// </summary>
        /// <param name="packetLength">Length of the packet.</param>
        /// <param name="command">The command.</param>
        /// <param name="modifiers">The modifiers</param>
        public CMDHeader(UInt16 packetLength, CommonTypes.PMCommand command, CommonTypes.CMDModifiers modifiers = CommonTypes.CMDModifiers.NONE) {
            // The length is stored as given: nothing here checks it against the size of the data
            // actually sent, and UInt16 limits it to 0 through 65535.
            PacketLength = packetLength;
            Command = command;
            // Callers that leave out modifiers get CMDModifiers.NONE from the default argument.
            Modifiers = modifiers;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CMDHeader"/> class.
        /// </summary>
        public CMDHeader() { }
    }

    /// <summary>
    /// This class contains the index number for the specific control
    /// that is referenced by the action.
    /// </summary>
    [Serializable]
    public class ControlId
    {
        /// <summary>
        /// Gets the index number.
        /// </summary>
        /// <value>The index number.</value>
        public UInt16 IndexNumber { get; private set; }
        /// <summary>
        /// Gets a value indicating whether [unit conversion necessary].
        /// </summary>
        /// <value><c>true</c> if [unit conversion necessary]; otherwise, <c>false</c>.</value>
        public bool UnitConversionNecessary { get; private set; }
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public CommonTypes.PMControlType Type { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlId"/> class.
        /// </summary>
        /// <param name="indexNumber">Index number for the specific controls</param>
        /// <param name="type">The control type</param>
        /// <param name="unitConversionNecessary">Whether the control value will need distance unit conversion when sent.</param>
        public ControlId(UInt16 indexNumber, CommonTypes.PMControlType type, bool unitConversionNecessary)
        {
            // The setters are private, so a ControlId cannot change after construction and can be
            // shared between several actions.
            IndexNumber = indexNumber;
            Type = type;
            // This class does no unit conversion itself; it only carries the flag for whatever
            // code sends the value.
            UnitConversionNecessary = unitConversionNecessary;
        }
    }

    /// <summary>
    /// This class is used to model an action taken on a numeric control value
    /// </summary>
    [Serializable]
    public class NumValAction
    {
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public CMDHeader Header { get; set; }
        /// <summary>
        /// Gets or sets the control info.
        /// </summary>
        /// <value>The control info.</value>
        public ControlId ControlInfo { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public Double Value { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="NumValAction"/> class.
        /// </summary>
        /// <param name="header">The header</param>
        /// <param name="controlInfo">The control info</param>
        /// <param name="value">The value</param>
        public NumValAction(CMDHeader header, ControlId controlInfo, Double value)
        {
            // Header and control info are kept by reference without null checks. The parameterless
            // constructor leaves both null, so code reading an action must allow for that.
            Header = header;
            ControlInfo = controlInfo;
            // No range, NaN or unit check happens here; the number is stored exactly as the caller
            // passed it.
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumValAction"/> class.
        /// </summary>
        public NumValAction() { }
    }

    /// <summary>
    /// This class is used to model an action taken on a string control value
    /// </summary>
    [Serializable]
    public class StrValAction
    {
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public CMDHeader Header { get; set; }
        /// <summary>
        /// Gets or sets the control info.
        /// </summary>
        /// <value>The control info.</value>
        public ControlId ControlInfo { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public String Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StrValAction"/> class.
        /// </summary>
        /// <param name="header">The header</param>
        /// <param name="controlInfo">The control info</param>
        /// <param name="content">The string value</param>
        public StrValAction(CMDHeader header, ControlId controlInfo, String content)
        {
            // Like the numeric action, the header and control info are neither copied nor checked
            // for null.
            Header = header;
            ControlInfo = controlInfo;
            // Null or empty content is stored unchanged; nothing here limits the string length.
            Value = content;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StrValAction"/> class.
        /// </summary>
        public StrValAction() { }
    }

    /// <summary>
    /// This class is used to model a button action
    /// </summary>
    [Serializable]
    public class ButtonAction
    {
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public CMDHeader Header { get; set; }
        /// <summary>
        /// Gets or sets the control info.
        /// </summary>
        /// <value>The control info.</value>
        public ControlId ControlInfo { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonAction"/> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="controlInfo">The control info.</param>
        public ButtonAction(CMDHeader header, ControlId controlInfo)
        {
            // A button action carries no value, so the header and the control index are all it
            // holds.
            Header = header;
            ControlInfo = controlInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonAction"/> class.
        /// </summary>
        public ButtonAction() { }
    }
}
