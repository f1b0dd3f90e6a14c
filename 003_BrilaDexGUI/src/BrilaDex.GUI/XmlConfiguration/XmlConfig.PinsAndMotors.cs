/*
 * Builds a ConfigMotor from a motor's XML node. ReadMotorXml reads the motor's name, id and axis,
 * then looks for six pin entries among the node's ITEM descendants: DIR, STEP, ENABLE, LIMIT_LOW,
 * LIMIT_HIGH and HOME. It passes each entry it finds to ReadPinXml. Both methods return a tuple of
 * the parsed object and a list of messages. Unparsable integers and missing pins are recorded as
 * messages prefixed with the motor or pin name instead of being thrown, and each pin's messages
 * are merged into the motor's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Models;


namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {

        /// <summary>
        /// For a null element both the pin and the log come back null, so callers must check the
        /// tuple before using either.
        /// </summary>
        private static (PinDescriptor parsedPin, List<string> log) ReadPinXml (XElement element)
        {
            List<string> log = new List<string>();
            PinDescriptor pin = new PinDescriptor();

            if(element != null)
            {
                pin.Name = element.xmlCh2309003y("PIN_NAME");
                // For example, a PIN_INDEX of "12" sets Index to 12. A value of "abc" adds
                // "<name>: invalid PIN_INDEX", leaves Index as the constructor set it, and the pin
                // is still returned.
                if (!int.TryParse(element.xmlCh2309003y("PIN_INDEX"), out int result))
					log.Add(pin.Name + ": invalid PIN_INDEX");
				else
					pin.Index = result;
                
                // INVERTED is not checked like the index. bool.Parse throws on anything other than
                // "true" or "false" (case-insensitive), so a bad or absent value ends the whole
                // read instead of adding a message.
                pin.Inverted = bool.Parse(element.xmlCh2309003y("INVERTED"));
                pin.Description = element.xmlCh2309003y("PIN_DESCRIPTION");


				return (pin, log);
            }
            return (null, null);
        }

        private static (ConfigMotor configMotor, List<string> log) ReadMotorXml(XElement element)
        {
            if (element == null)
                return (null, null);

            List<string> log = new List<string>();
            ConfigMotor configMotor = new ConfigMotor();

            configMotor.MotorName = element.xmlCh2309003y("MOTOR_NAME");
            // A bad MOTOR_ID or MAPPED_TO_AXIS is only logged; the motor is still returned with
            // that property unassigned.
            if (!int.TryParse(element.xmlCh2309003y("MOTOR_ID"), out int result))
                log.Add(configMotor.MotorName + ": invalid MOTOR_ID");
            else
				configMotor.MotorID = result;

            if (!int.TryParse(element.xmlCh2309003y("MAPPED_TO_AXIS"), out result))
                log.Add(configMotor.MotorName + ": invalid MAPPED_TO_AXIS");
            else
				configMotor.MappedToAxis = result;

            //find the elements that are child of element that we want to grab
            List<XElement> elements = element.Descendants("ITEM").ToList();
            (PinDescriptor, List<string>) pin;

            // Descendants searches every depth, and FindIndex uses only the first ITEM whose
            // PROPERTY_NAME matches, so later duplicates are ignored. An ITEM without a
            // PROPERTY_NAME child makes .Value throw.
            int pinIndex = elements.FindIndex(p => p.Element("PROPERTY_NAME").Value == "DIR_PIN");

            if (pinIndex > -1)
            {
                pin = ReadPinXml(elements[pinIndex]);
                // Pin messages are appended after the motor's own, so the log follows the order
                // the checks run.
                if (pin.Item2 != null)
                    log.AddRange(pin.Item2);

                // When a pin entry is missing, its property is never assigned, yet the motor is
                // still returned.
                configMotor.DirPin = pin.Item1;
            }
            else
                log.Add(configMotor.MotorName + ": DIR_PIN missing");

            pinIndex = elements.FindIndex(p => p.Element("PROPERTY_NAME").Value == "STEP_PIN");

            if (pinIndex > -1)
            {
                pin = ReadPinXml(elements[pinIndex]);
                if (pin.Item2 != null)
                    log.AddRange(pin.Item2);

                configMotor.StepPin = pin.Item1;
            }
            else
                log.Add(configMotor.MotorName + ": STEP_PIN missing");

            pinIndex = elements.FindIndex(p => p.Element("PROPERTY_NAME").Value == "ENABLE_PIN");

            if (pinIndex > -1)
            {
                pin = ReadPinXml(elements[pinIndex]);
                if (pin.Item2 != null)
                    log.AddRange(pin.Item2);

                configMotor.EnablePin = pin.Item1;
            }
            else
                log.Add(configMotor.MotorName + ": ENABLE_PIN missing");

            pinIndex = elements.FindIndex(p => p.Element("PROPERTY_NAME").Value == "LIMIT_LOW_PIN");

            if (pinIndex > -1)
            {
                pin = ReadPinXml(elements[pinIndex]);
                if (pin.Item2 != null)
                    log.AddRange(pin.Item2);

                configMotor.LimitLowPin = pin.Item1;
            }
            else
                log.Add(configMotor.MotorName + ": LIMIT_LOW_PIN missing");

            pinIndex = elements.FindIndex(p => p.Element("PROPERTY_NAME").Value == "LIMIT_HIGH_PIN");

            if (pinIndex > -1)
            {
                pin = ReadPinXml(elements[pinIndex]);
                if (pin.Item2 != null)
                    log.AddRange(pin.Item2);

                configMotor.LimitHighPin = pin.Item1;
            }
            else
                log.Add(configMotor.MotorName + ": LIMIT_HIGH_PIN missing");

            pinIndex = elements.FindIndex(p => p.Element("PROPERTY_NAME").Value == "HOME_PIN");

            if (pinIndex > -1)
            {
                pin = ReadPinXml(elements[pinIndex]);
                if (pin.Item2 != null)
                    log.AddRange(pin.Item2);

				configMotor.HomePin = pin.Item1;
            }
            else
                log.Add(configMotor.MotorName + ": HOME_PIN missing");

            // An empty log means all three numeric fields parsed and all six pin entries were
            // found with valid indexes.
            return (configMotor, log);
        }

    }
}
