/*
 * Reads a Mach3 XML configuration file and turns its Preferences section into a ServerConfig with
 * motors, axes, input pins, output pins and spindle settings. SelectFile must run first: it checks
 * that the file's root has a Mach3Config child and stores the path. Import then clones the view
 * model's local server settings, or starts from a new ServerConfig, deserializes the file and runs
 * the five Read methods over it. Each reader logs its own exceptions and reports through an out
 * flag, and Import returns false if any flag is false. The motor, pin and spindle readers all turn
 * port and pin numbers into one flat index through GetPinIndex.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.ViewModels;
using System.Collections.ObjectModel;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Helpers;
namespace BrilaDex.GUI.Importers
{
internal partial class Mach3ConfigurationImporter : IConfigurationImporter
{
/// <summary>
/// Resolved from SimpleIoc at construction. Its ServerSettingsLocalCopy is the starting point that
/// each import deep-clones.
/// </summary>
private ConfigurationDataViewModel _configurationDataViewModel;
/// <summary>
/// Localized strings for the current language. The "SpindleModeName" entry is used as the prefix of
/// every imported motor name.
/// </summary>
private ResourceDictionary _localizationDictionary;
/// <summary>
/// The config built by _importMach3 and exposed through ImportedConfiguration. It is null until
/// Import first runs, and it is replaced by a fresh clone on every run.
/// </summary>
private ServerConfig Import_ImportingServerSettings;
/// <summary>
/// The path accepted by SelectFile and read by _importMach3. Every SelectFile call resets it to
/// null first, so a rejected file also clears the earlier selection.
/// </summary>
private string Import_LastImportedConfiguration;
/// <summary>
/// The Mach3 install directory, or null when Mach3 is not found. Import does not read it.
/// </summary>
private string mach3DirectoryPath;
private bool isFileSelected;
public string Name { get { return "Mach"; } }
public string Mach3DirectoryPath { get { return mach3DirectoryPath; } private set { mach3DirectoryPath = value; } }
public bool IsFileSelected { get { return isFileSelected; } private set { isFileSelected = value; } }
/// <summary>
/// Returns the same object that Import fills. It is meaningful only after Import has returned true.
/// </summary>
public ServerConfig ImportedConfiguration { get { return Import_ImportingServerSettings; } }

/// <summary>
/// Both services are taken from SimpleIoc.Default, so ConfigurationDataViewModel and
/// LocalizationManager must be registered before this importer is constructed.
/// </summary>
public Mach3ConfigurationImporter()
{
_configurationDataViewModel=SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
_localizationDictionary=SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
// When Mach3 is not found, the constructor stops with a null directory path and the rest of the
// importer still works.
if(!UtilityMethods.IsMach3FoundInSystem())
{
Mach3DirectoryPath=null;return;
}

// The directory is looked up only after the presence check has passed.
Mach3DirectoryPath=UtilityMethods.GetMach3DirectiryPath();}
/// <summary>
/// Clears the previous selection before validating, so a failed call leaves IsFileSelected false
/// and the path null. An Import after that passes a null path to FileStream, and _importMach3 logs
/// the exception and returns false.
/// </summary>
public void SelectFile(string filePath)
{
try{
Import_LastImportedConfiguration=null;
IsFileSelected=false;
// Blank or whitespace-only paths are rejected with a warning before the disk is touched.
if(string.IsNullOrWhiteSpace(filePath))
{
PMExceptionHandler.LogMessage("emso_bzss",PMExceptionHandler.Level.Warning,"");
return;
}
// Opens and parses the file. It is rejected unless the root element has a direct Mach3Config
// child.
if(!IsMach3ConfigurationFile(filePath))
{
PMExceptionHandler.LogMessage("",PMExceptionHandler.Level.Warning,"");
return;
}
// The path and flag are set only after both checks pass.
Import_LastImportedConfiguration=filePath;
IsFileSelected=true;}catch(Exception ex)
{
// Any unexpected exception is logged, and the selection stays cleared.
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
}
}
/// <summary>
/// The outer catch handles exceptions from the settings clone in _importMach3, which runs outside
/// that method's own try block. Any such exception becomes a false result.
/// </summary>
public bool Import()
{
try{
return _importMach3();
}catch(Exception ex)
{
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
return false;
}
}
public bool Export(ServerConfig exportedConfiguration,string filePath)
{
return true;
}
/// <summary>
/// Builds one ConfigMotor for each of motors 0–5 whose enable flag is nonzero, in motor order.
/// Motors 0–2 map to axes 0–2. Motors 3–5 default to axes 3–5 but are redirected onto X, Y or Z
/// when that axis is slaved. For example, AxisYSlavedAxis = 1 sets motor4Axis to 1, so motor 4
/// drives axis 1 alongside motor 1. A slave value of 3, or any value outside 0–3, leaves the
/// mapping unchanged.
/// </summary>
ObservableCollection<ConfigMotor>ReadMotors(Mach3XMLConfiguration config,out bool success)
{
success=true;
var motors=new ObservableCollection<ConfigMotor>();
// Default identity mapping from motor number to axis number. The slave checks below overwrite only
// the entries for motors 3–5.
var motor0Axis=0;
var motor1Axis=1;
var motor2Axis=2;
var motor3Axis=3;
var motor4Axis=4;
var motor5Axis=5;
try
{
// Slave codes 0, 1 and 2 select motors 3, 4 and 5. The checks run X, then Y, then Z, so if two
// axes name the same slave slot, the later axis wins the mapping.
if(config.Preferences.AxisXSlavedAxis!=3)
{
if(config.Preferences.AxisXSlavedAxis==0)
motor3Axis=0;
else if(config.Preferences.AxisXSlavedAxis==1)
motor4Axis=0;
else if(config.Preferences.AxisXSlavedAxis==2)
motor5Axis=0;
}
if(config.Preferences.AxisYSlavedAxis!=3)
{
if(config.Preferences.AxisYSlavedAxis==0)
motor3Axis=1;
else if(config.Preferences.AxisYSlavedAxis==1)
motor4Axis=1;
else if(config.Preferences.AxisYSlavedAxis==2)
motor5Axis=1;
}
if(config.Preferences.AxisZSlavedAxis!=3)
{
if(config.Preferences.AxisZSlavedAxis==0)
motor3Axis=2;
else if(config.Preferences.AxisZSlavedAxis==1)
motor4Axis=2;
else if(config.Preferences.AxisZSlavedAxis==2)
motor5Axis=2;
}
// Convert.ToBoolean on an int is true for any nonzero value. Step and Dir indices are gated by the
// motor's own enable flag, while Enable, Home and the limit pins use their individual enabled
// flags. A disabled signal therefore gets the GetPinIndex default index.
if(Convert.ToBoolean(config.Preferences.Motor0IsEnabled))
{
motors.Add(new ConfigMotor
{
MotorID=config.Preferences.Motor0ID,
MotorName=(_localizationDictionary["SpindleModeName"]as string)+config.Preferences.Motor0ID,
MappedToAxis=motor0Axis,
StepPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor0StepPort,config.Preferences.Motor0StepPin,config.Preferences.Motor0IsEnabled),Convert.ToBoolean(config.Preferences.Motor0StepNeg)),
DirPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor0DirPort,config.Preferences.Motor0DirPin,config.Preferences.Motor0IsEnabled),Convert.ToBoolean(config.Preferences.Motor0DirNeg)),
EnablePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor0EnablePort,config.Preferences.Motor0EnablePin,config.Preferences.Motor0EnableEnabled),Convert.ToBoolean(config.Preferences.Motor0EnableInverted)),
HomePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor0HomePort,config.Preferences.Motor0HomePin,config.Preferences.Motor0HomeEnabled),Convert.ToBoolean(config.Preferences.Motor0HomeInverted)),
LimitHighPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor0HighPort,config.Preferences.Motor0HighPin,config.Preferences.Motor0HighEnabled),Convert.ToBoolean(config.Preferences.Motor0HighInverted)),
LimitLowPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor0LowPort,config.Preferences.Motor0LowPin,config.Preferences.Motor0LowEnabled),Convert.ToBoolean(config.Preferences.Motor0LowInverted)),
});
}
if(Convert.ToBoolean(config.Preferences.Motor1IsEnabled))
{
motors.Add(new ConfigMotor
{
MotorID=config.Preferences.Motor1ID,
MotorName=(_localizationDictionary["SpindleModeName"]as string)+config.Preferences.Motor1ID,
MappedToAxis=motor1Axis,
StepPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor1StepPort,config.Preferences.Motor1StepPin,config.Preferences.Motor1IsEnabled),Convert.ToBoolean(config.Preferences.Motor1StepNeg)),
DirPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor1DirPort,config.Preferences.Motor1DirPin,config.Preferences.Motor1IsEnabled),Convert.ToBoolean(config.Preferences.Motor1DirNeg)),
EnablePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor1EnablePort,config.Preferences.Motor1EnablePin,config.Preferences.Motor1EnableEnabled),Convert.ToBoolean(config.Preferences.Motor1EnableInverted)),
HomePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor1HomePort,config.Preferences.Motor1HomePin,config.Preferences.Motor1HomeEnabled),Convert.ToBoolean(config.Preferences.Motor1HomeInverted)),
LimitHighPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor1HighPort,config.Preferences.Motor1HighPin,config.Preferences.Motor1HighEnabled),Convert.ToBoolean(config.Preferences.Motor1HighInverted)),
LimitLowPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor1LowPort,config.Preferences.Motor1LowPin,config.Preferences.Motor1LowEnabled),Convert.ToBoolean(config.Preferences.Motor1LowInverted)),
});
}
if(Convert.ToBoolean(config.Preferences.Motor2IsEnabled))
{
motors.Add(new ConfigMotor
{
MotorID=config.Preferences.Motor2ID,
MotorName=(_localizationDictionary["SpindleModeName"]as string)+config.Preferences.Motor2ID,
MappedToAxis=motor2Axis,
StepPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor2StepPort,config.Preferences.Motor2StepPin,config.Preferences.Motor2IsEnabled),Convert.ToBoolean(config.Preferences.Motor2StepNeg)),
DirPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor2DirPort,config.Preferences.Motor2DirPin,config.Preferences.Motor2IsEnabled),Convert.ToBoolean(config.Preferences.Motor2DirNeg)),
EnablePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor2EnablePort,config.Preferences.Motor2EnablePin,config.Preferences.Motor2EnableEnabled),Convert.ToBoolean(config.Preferences.Motor2EnableInverted)),
HomePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor2HomePort,config.Preferences.Motor2HomePin,config.Preferences.Motor2HomeEnabled),Convert.ToBoolean(config.Preferences.Motor2HomeInverted)),
LimitHighPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor2HighPort,config.Preferences.Motor2HighPin,config.Preferences.Motor2HighEnabled),Convert.ToBoolean(config.Preferences.Motor2HighInverted)),
LimitLowPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor2LowPort,config.Preferences.Motor2LowPin,config.Preferences.Motor2LowEnabled),Convert.ToBoolean(config.Preferences.Motor2LowInverted)),
});
}
// Motors 3–5 use the possibly redirected axis numbers computed above instead of fixed ones.
if(Convert.ToBoolean(config.Preferences.Motor3IsEnabled))
{
motors.Add(new ConfigMotor
{
MotorID=config.Preferences.Motor3ID,
MotorName=(_localizationDictionary["SpindleModeName"]as string)+config.Preferences.Motor3ID,
MappedToAxis=motor3Axis,
StepPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor3StepPort,config.Preferences.Motor3StepPin,config.Preferences.Motor3IsEnabled),Convert.ToBoolean(config.Preferences.Motor3StepNeg)),
DirPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor3DirPort,config.Preferences.Motor3DirPin,config.Preferences.Motor3IsEnabled),Convert.ToBoolean(config.Preferences.Motor3DirNeg)),
EnablePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor3EnablePort,config.Preferences.Motor3EnablePin,config.Preferences.Motor3EnableEnabled),Convert.ToBoolean(config.Preferences.Motor3EnableInverted)),
HomePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor3HomePort,config.Preferences.Motor3HomePin,config.Preferences.Motor3HomeEnabled),Convert.ToBoolean(config.Preferences.Motor3HomeInverted)),
LimitHighPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor3HighPort,config.Preferences.Motor3HighPin,config.Preferences.Motor3HighEnabled),Convert.ToBoolean(config.Preferences.Motor3HighInverted)),
LimitLowPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor3LowPort,config.Preferences.Motor3LowPin,config.Preferences.Motor3LowEnabled),Convert.ToBoolean(config.Preferences.Motor3LowInverted)),
});
}
if(Convert.ToBoolean(config.Preferences.Motor4IsEnabled))
{
motors.Add(new ConfigMotor
{
MotorID=config.Preferences.Motor4ID,
MotorName=(_localizationDictionary["SpindleModeName"]as string)+config.Preferences.Motor4ID,
MappedToAxis=motor4Axis,
StepPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor4StepPort,config.Preferences.Motor4StepPin,config.Preferences.Motor4IsEnabled),Convert.ToBoolean(config.Preferences.Motor4StepNeg)),
DirPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor4DirPort,config.Preferences.Motor4DirPin,config.Preferences.Motor4IsEnabled),Convert.ToBoolean(config.Preferences.Motor4DirNeg)),
EnablePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor4EnablePort,config.Preferences.Motor4EnablePin,config.Preferences.Motor4EnableEnabled),Convert.ToBoolean(config.Preferences.Motor4EnableInverted)),
HomePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor4HomePort,config.Preferences.Motor4HomePin,config.Preferences.Motor4HomeEnabled),Convert.ToBoolean(config.Preferences.Motor4HomeInverted)),
LimitHighPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor4HighPort,config.Preferences.Motor4HighPin,config.Preferences.Motor4HighEnabled),Convert.ToBoolean(config.Preferences.Motor4HighInverted)),
LimitLowPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor4LowPort,config.Preferences.Motor4LowPin,config.Preferences.Motor4LowEnabled),Convert.ToBoolean(config.Preferences.Motor4LowInverted)),
});
}
if(Convert.ToBoolean(config.Preferences.Motor5IsEnabled))
{
motors.Add(new ConfigMotor
{
MotorID=config.Preferences.Motor5ID,
MotorName=(_localizationDictionary["SpindleModeName"]as string)+config.Preferences.Motor5ID,
MappedToAxis=motor5Axis,
StepPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor5StepPort,config.Preferences.Motor5StepPin,config.Preferences.Motor5IsEnabled),Convert.ToBoolean(config.Preferences.Motor5StepNeg)),
DirPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor5DirPort,config.Preferences.Motor5DirPin,config.Preferences.Motor5IsEnabled),Convert.ToBoolean(config.Preferences.Motor5DirNeg)),
EnablePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor5EnablePort,config.Preferences.Motor5EnablePin,config.Preferences.Motor5EnableEnabled),Convert.ToBoolean(config.Preferences.Motor5EnableInverted)),
HomePin=new PinDescriptor(GetPinIndex(config.Preferences.Motor5HomePort,config.Preferences.Motor5HomePin,config.Preferences.Motor5HomeEnabled),Convert.ToBoolean(config.Preferences.Motor5HomeInverted)),
LimitHighPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor5HighPort,config.Preferences.Motor5HighPin,config.Preferences.Motor5HighEnabled),Convert.ToBoolean(config.Preferences.Motor5HighInverted)),
LimitLowPin=new PinDescriptor(GetPinIndex(config.Preferences.Motor5LowPort,config.Preferences.Motor5LowPin,config.Preferences.Motor5LowEnabled),Convert.ToBoolean(config.Preferences.Motor5LowInverted)),
});
}
}catch(Exception ex)
{
// Motors added before the exception stay in the returned collection, and _importMach3 still stores
// that partial list before it reports failure.
success=false;
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
}
return motors;
}
/// <summary>
/// Always adds X, Y and Z, then adds A, B and C unless an X/Y/Z axis is slaved onto them, so the
/// list holds three to six axes. Each axis's IsEnabled comes from the motor with the same number.
/// Homing forward speed is percent × velocity / 100, and backward speed is a tenth of that. For
/// example, percent 20 and velocity 1500 give 300 forward and 30 backward.
/// </summary>
List<ConfigAxis>ReadAxes(Mach3XMLConfiguration config,out bool success)
{
success=true;
var axes=new List<ConfigAxis>();
try{
axes.Add(new ConfigAxis
{
ID=config.Preferences.AxisXID,
IsEnabled=Convert.ToBoolean(config.Preferences.Motor0IsEnabled),
Acceleration=config.Preferences.AxisXAccel,
Velocity=config.Preferences.AxisXVelMmMin,
StepsPerUnit=config.Preferences.AxisXSteps,
HomePosition=config.Preferences.AxisXHomeOffset,
HomeVelocityForward=config.Preferences.AxisXHomeSpeedPercent*config.Preferences.AxisXVelMmMin/100d,
HomeVelocityBackward=config.Preferences.AxisXHomeSpeedPercent*config.Preferences.AxisXVelMmMin/100d/10d,
SoftLimitHigh=config.Preferences.AxisXLimitHigh,
SoftLimitLow=config.Preferences.AxisXLimitLow,
IsNegative=Convert.ToBoolean(config.Preferences.AxisXHomeNeg),
});
axes.Add(new ConfigAxis
{
ID=config.Preferences.AxisYID,
IsEnabled=Convert.ToBoolean(config.Preferences.Motor1IsEnabled),
Acceleration=config.Preferences.AxisYAccel,
Velocity=config.Preferences.AxisYVelMmMin,
StepsPerUnit=config.Preferences.AxisYSteps,
HomePosition=config.Preferences.AxisYHomeOffset,
HomeVelocityForward=config.Preferences.AxisYHomeSpeedPercent*config.Preferences.AxisYVelMmMin/100d,
HomeVelocityBackward=config.Preferences.AxisYHomeSpeedPercent*config.Preferences.AxisYVelMmMin/100d/10d,
SoftLimitHigh=config.Preferences.AxisYLimitHigh,
SoftLimitLow=config.Preferences.AxisYLimitLow,
IsNegative=Convert.ToBoolean(config.Preferences.AxisYHomeNeg),
});
axes.Add(new ConfigAxis
{
ID=config.Preferences.AxisZID,
IsEnabled=Convert.ToBoolean(config.Preferences.Motor2IsEnabled),
Acceleration=config.Preferences.AxisZAccel,
Velocity=config.Preferences.AxisZVelMmMin,
StepsPerUnit=config.Preferences.AxisZSteps,
HomePosition=config.Preferences.AxisZHomeOffset,
HomeVelocityForward=config.Preferences.AxisZHomeSpeedPercent*config.Preferences.AxisZVelMmMin/100d,
HomeVelocityBackward=config.Preferences.AxisZHomeSpeedPercent*config.Preferences.AxisZVelMmMin/100d/10d,
SoftLimitHigh=config.Preferences.AxisZLimitHigh,
SoftLimitLow=config.Preferences.AxisZLimitLow,
IsNegative=Convert.ToBoolean(config.Preferences.AxisZHomeNeg),
});
// Marks which of A, B and C are used as slaves, with the same 0/1/2 codes as ReadMotors. A slaved
// axis is left out of the list. For example, AxisXSlavedAxis = 0 yields X, Y, Z, B, C.
var axisASlaved=false;
var axisBSlaved=false;
var axisCSlaved=false;
if(config.Preferences.AxisXSlavedAxis!=3)
{
var slavedAxis=config.Preferences.AxisXSlavedAxis;
if(slavedAxis==0)
axisASlaved=true;
else if(slavedAxis==1)
axisBSlaved=true;
else if(slavedAxis==2)
axisCSlaved=true;
}
if(config.Preferences.AxisYSlavedAxis!=3)
{
var slavedAxis=config.Preferences.AxisYSlavedAxis;
if(slavedAxis==0)
axisASlaved=true;
else if(slavedAxis==1)
axisBSlaved=true;
else if(slavedAxis==2)
axisCSlaved=true;
}
if(config.Preferences.AxisZSlavedAxis!=3)
{
var slavedAxis=config.Preferences.AxisZSlavedAxis;
if(slavedAxis==0)
axisASlaved=true;
else if(slavedAxis==1)
axisBSlaved=true;
else if(slavedAxis==2)
axisCSlaved=true;
}
// Axes are appended in the order X, Y, Z, A, B, C. A skipped axis shifts the list positions of
// those after it, while MappedToAxis in ReadMotors uses fixed numbers 0–5.
if(!axisASlaved)
{
axes.Add(new ConfigAxis
{
ID=config.Preferences.AxisAID,
IsEnabled=Convert.ToBoolean(config.Preferences.Motor3IsEnabled),
Acceleration=config.Preferences.AxisAAccel,
Velocity=config.Preferences.AxisAVelMmMin,
StepsPerUnit=config.Preferences.AxisASteps,
HomePosition=config.Preferences.AxisAHomeOffset,
HomeVelocityForward=config.Preferences.AxisAHomeSpeedPercent*config.Preferences.AxisAVelMmMin/100d,
HomeVelocityBackward=config.Preferences.AxisAHomeSpeedPercent*config.Preferences.AxisAVelMmMin/100d/10d,
SoftLimitHigh=config.Preferences.AxisALimitHigh,
SoftLimitLow=config.Preferences.AxisALimitLow,
IsNegative=Convert.ToBoolean(config.Preferences.AxisAHomeNeg),
});
}
if(!axisBSlaved)
{
axes.Add(new ConfigAxis
{
ID=config.Preferences.AxisBID,
IsEnabled=Convert.ToBoolean(config.Preferences.Motor4IsEnabled),
Acceleration=config.Preferences.AxisBAccel,
Velocity=config.Preferences.AxisBVelMmMin,
StepsPerUnit=config.Preferences.AxisBSteps,
HomePosition=config.Preferences.AxisBHomeOffset,
HomeVelocityForward=config.Preferences.AxisBHomeSpeedPercent*config.Preferences.AxisBVelMmMin/100d,
HomeVelocityBackward=config.Preferences.AxisBHomeSpeedPercent*config.Preferences.AxisBVelMmMin/100d/10d,
SoftLimitHigh=config.Preferences.AxisBLimitHigh,
SoftLimitLow=config.Preferences.AxisBLimitLow,
IsNegative=Convert.ToBoolean(config.Preferences.AxisBHomeNeg),
});
}
if(!axisCSlaved)
{
axes.Add(new ConfigAxis
{
ID=config.Preferences.AxisCID,
IsEnabled=Convert.ToBoolean(config.Preferences.Motor5IsEnabled),
Acceleration=config.Preferences.AxisCAccel,
Velocity=config.Preferences.AxisCVelMmMin,
StepsPerUnit=config.Preferences.AxisCSteps,
HomePosition=config.Preferences.AxisCHomeOffset,
HomeVelocityForward=config.Preferences.AxisCHomeSpeedPercent*config.Preferences.AxisCVelMmMin/100d,
HomeVelocityBackward=config.Preferences.AxisCHomeSpeedPercent*config.Preferences.AxisCVelMmMin/100d/10d,
SoftLimitHigh=config.Preferences.AxisCLimitHigh,
SoftLimitLow=config.Preferences.AxisCLimitLow,
IsNegative=Convert.ToBoolean(config.Preferences.AxisCHomeNeg),
});
}
}catch(Exception ex)
{
// Axes added before the failure remain in the returned list.
success=false;
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
}
return axes;
}
/// <summary>
/// Always produces six entries, keyed Input1–Input4, Probe and EStop, whether or not they are
/// configured. A pin is built from the file only when its enabled flag equals exactly 1; any other
/// value gives a default PinDescriptor. GetPinIndex is passed 1 because the flag has already been
/// checked.
/// </summary>
Dictionary<string,PinDescriptor>ReadInputPins(Mach3XMLConfiguration config,out bool success)
{
success=true;
var pins=new Dictionary<string,PinDescriptor>();
try{
// Each branch assigns a new descriptor before Name is set, so no two dictionary entries share an
// object.
PinDescriptor pin=null;
if(config.Preferences.Input1Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Input1Port,config.Preferences.Input1Pin,1),Convert.ToBoolean(config.Preferences.Input1Inverted));
else
pin=new PinDescriptor();
pin.Name="Input1";
// Dictionary.Add throws on a duplicate key. Every key here is distinct, so each pin is added once.
pins.Add(pin.Name,pin);
if(config.Preferences.Input2Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Input2Port,config.Preferences.Input2Pin,1),Convert.ToBoolean(config.Preferences.Input2Inverted));
else
pin=new PinDescriptor();
pin.Name="Input2";
pins.Add(pin.Name,pin);
if(config.Preferences.Input3Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Input3Port,config.Preferences.Input3Pin,1),Convert.ToBoolean(config.Preferences.Input3Inverted));
else
pin=new PinDescriptor();
pin.Name="Input3";
pins.Add(pin.Name,pin);
if(config.Preferences.Input4Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Input4Port,config.Preferences.Input4Pin,1),Convert.ToBoolean(config.Preferences.Input4Inverted));
else
pin=new PinDescriptor();
pin.Name="Input4";
pins.Add(pin.Name,pin);
if(config.Preferences.InputProbeEnabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.InputProbePort,config.Preferences.InputProbePin,1),Convert.ToBoolean(config.Preferences.InputProbeInverted));
else
pin=new PinDescriptor();
pin.Name="Probe";
pins.Add(pin.Name,pin);
if(config.Preferences.InputEstopEnabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.InputEstopPort,config.Preferences.InputEstopPin,1),Convert.ToBoolean(config.Preferences.InputEstopInverted));
else
pin=new PinDescriptor();
pin.Name="EStop";
pins.Add(pin.Name,pin);
}catch(Exception ex)
{
success=false;
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
}
return pins;
}
/// <summary>
/// Always produces sixteen entries: Output1–Output14 follow the same exactly-1 enable rule as the
/// inputs, and MistSpray and FloodSpray come last.
/// </summary>
Dictionary<string,PinDescriptor>ReadOutputPins(Mach3XMLConfiguration config,out bool success)
{
success=true;
var pins=new Dictionary<string,PinDescriptor>();
try{
PinDescriptor pin=null;
if(config.Preferences.Output1Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output1Port,config.Preferences.Output1Pin,1),Convert.ToBoolean(config.Preferences.Output1Inverted));
else
pin=new PinDescriptor();
pin.Name="Output1";
pins.Add(pin.Name,pin);
if(config.Preferences.Output2Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output2Port,config.Preferences.Output2Pin,1),Convert.ToBoolean(config.Preferences.Output2Inverted));
else
pin=new PinDescriptor();
pin.Name="Output2";
pins.Add(pin.Name,pin);
if(config.Preferences.Output3Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output3Port,config.Preferences.Output3Pin,1),Convert.ToBoolean(config.Preferences.Output3Inverted));
else
pin=new PinDescriptor();
pin.Name="Output3";
pins.Add(pin.Name,pin);
if(config.Preferences.Output4Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output4Port,config.Preferences.Output4Pin,1),Convert.ToBoolean(config.Preferences.Output4Inverted));
else
pin=new PinDescriptor();
pin.Name="Output4";
pins.Add(pin.Name,pin);
if(config.Preferences.Output5Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output5Port,config.Preferences.Output5Pin,1),Convert.ToBoolean(config.Preferences.Output5Inverted));
else
pin=new PinDescriptor();
pin.Name="Output5";
pins.Add(pin.Name,pin);
if(config.Preferences.Output6Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output6Port,config.Preferences.Output6Pin,1),Convert.ToBoolean(config.Preferences.Output6Inverted));
else
pin=new PinDescriptor();
pin.Name="Output6";
pins.Add(pin.Name,pin);
if(config.Preferences.Output7Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output7Port,config.Preferences.Output7Pin,1),Convert.ToBoolean(config.Preferences.Output7Inverted));
else
pin=new PinDescriptor();
pin.Name="Output7";
pins.Add(pin.Name,pin);
if(config.Preferences.Output8Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output8Port,config.Preferences.Output8Pin,1),Convert.ToBoolean(config.Preferences.Output8Inverted));
else
pin=new PinDescriptor();
pin.Name="Output8";
pins.Add(pin.Name,pin);
if(config.Preferences.Output9Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output9Port,config.Preferences.Output9Pin,1),Convert.ToBoolean(config.Preferences.Output9Inverted));
else
pin=new PinDescriptor();
pin.Name="Output9";
pins.Add(pin.Name,pin);
if(config.Preferences.Output10Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output10Port,config.Preferences.Output10Pin,1),Convert.ToBoolean(config.Preferences.Output10Inverted));
else
pin=new PinDescriptor();
pin.Name="Output10";
pins.Add(pin.Name,pin);
if(config.Preferences.Output11Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output11Port,config.Preferences.Output11Pin,1),Convert.ToBoolean(config.Preferences.Output11Inverted));
else
pin=new PinDescriptor();
pin.Name="Output11";
pins.Add(pin.Name,pin);
if(config.Preferences.Output12Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output12Port,config.Preferences.Output12Pin,1),Convert.ToBoolean(config.Preferences.Output12Inverted));
else
pin=new PinDescriptor();
pin.Name="Output12";
pins.Add(pin.Name,pin);
if(config.Preferences.Output13Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output13Port,config.Preferences.Output13Pin,1),Convert.ToBoolean(config.Preferences.Output13Inverted));
else
pin=new PinDescriptor();
pin.Name="Output13";
pins.Add(pin.Name,pin);
if(config.Preferences.Output14Enabled==1)
pin=new PinDescriptor(GetPinIndex(config.Preferences.Output14Port,config.Preferences.Output14Pin,1),Convert.ToBoolean(config.Preferences.Output14Inverted));
else
pin=new PinDescriptor();
pin.Name="Output14";
pins.Add(pin.Name,pin);

// Mist and flood are always built from their port and pin. Their enable flags go into GetPinIndex
// instead, so a disabled output keeps its inversion flag but gets the default index rather than a
// default PinDescriptor.
pin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleMistPort,config.Preferences.SpindleMistPin,config.Preferences.SpindleMistOutputEnabled),Convert.ToBoolean(config.Preferences.SpindleMistInverted));
pin.Name="MistSpray";
pins.Add(pin.Name,pin);
pin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleFloodPort,config.Preferences.SpindleFloodPin,config.Preferences.SpindleFloodOutputEnabled),Convert.ToBoolean(config.Preferences.SpindleFloodInverted));
pin.Name="FloodSpray";
pins.Add(pin.Name,pin);
}catch(Exception ex)
{
success=false;
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
}
return pins;
}
/// <summary>
/// The control mode is Analog when SpindleMotorActive is nonzero and Discrete otherwise. The
/// discrete, PWM and step/dir groups are all filled whatever the mode, so every group carries the
/// file's values.
/// </summary>
SpindleSettings ReadSpindleSettings(Mach3XMLConfiguration config,out bool success)
{
success=true;
SpindleSettings spindle=new SpindleSettings();
try{
if(Convert.ToBoolean(config.Preferences.SpindleMotorActive))
spindle.ControlMode=SpindleMode.Analog;
else
spindle.ControlMode=SpindleMode.Discrete;
// The discrete and PWM groups read the same CW/CCW port, pin and inversion settings, but each
// group gets its own descriptor objects.
spindle.DiscreteSettings.CCWPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleCCWPort,config.Preferences.SpindleCCWPin,1),Convert.ToBoolean(config.Preferences.SpindleCCWInverted))
{
Name="SPMCCW",
};
spindle.DiscreteSettings.CWPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleCWPort,config.Preferences.SpindleCWPin,1),Convert.ToBoolean(config.Preferences.SpindleCWInverted))
{
Name="SPMCW",
};
spindle.PWMSettings.MaxRPM=config.Preferences.SpindleRPMMax;
spindle.PWMSettings.MinRPM=config.Preferences.SpindleRPMMin;
spindle.PWMSettings.CWPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleCWPort,config.Preferences.SpindleCWPin,1),Convert.ToBoolean(config.Preferences.SpindleCWInverted))
{
Name="SPMCW",
};
spindle.PWMSettings.CCWPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleCCWPort,config.Preferences.SpindleCCWPin,1),Convert.ToBoolean(config.Preferences.SpindleCCWInverted))
{
Name="SPMCCW",
};
spindle.PWMSettings.DirPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleDirPort,config.Preferences.SpindleDirPin,1),Convert.ToBoolean(config.Preferences.SpindleDirNeg))
{
Name="SPMDIR",
};
// The PWM output pin is taken from the spindle step port and pin, and its inversion from the step
// negation flag.
spindle.PWMSettings.PWMPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleStepPort,config.Preferences.SpindleStepPin,1),Convert.ToBoolean(config.Preferences.SpindleStepNeg))
{
Name="SPMPWM",
};
spindle.StepDirSettings.Acceleration=config.Preferences.SpindleStepDirAccel;
// Unlike the PWM pins, the step/dir pins are gated by SpindleMotorActive. When it is zero, they
// get the GetPinIndex default index.
spindle.StepDirSettings.DirPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleDirPort,config.Preferences.SpindleDirPin,config.Preferences.SpindleMotorActive),Convert.ToBoolean(config.Preferences.SpindleDirNeg))
{
Name="SPMDIR",
};
spindle.StepDirSettings.StepPin=new PinDescriptor(GetPinIndex(config.Preferences.SpindleStepPort,config.Preferences.SpindleStepPin,config.Preferences.SpindleMotorActive),Convert.ToBoolean(config.Preferences.SpindleStepNeg))
{
Name="SSMSTP",
};
spindle.StepDirSettings.StepsPerUnit=config.Preferences.SpindleStepDirStepsCnt;
// The file value is scaled by 60, so 25 becomes 1500.
spindle.StepDirSettings.Velocity=config.Preferences.SpindleStepDirVel*60d;

spindle.SpinDownDelay=config.Preferences.SpindleDownDelay;
spindle.SpinUpDelay=config.Preferences.SpindleUpDelay;
}catch(Exception ex)
{
success=false;
// Fields set before the exception keep their values, and the partly filled object is still
// returned.
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"");
}
return spindle;
}
/// <summary>
/// Flattens a port and pin into a zero-based index with 17 slots per port: (port − 1) × 17 + (pin −
/// 1). For example, port 2 pin 3 gives 17 + 2 = 19. A zero enabled flag or a pin ≤ 0 returns
/// PMConstants.Int32DefaultValue. A port ≤ 0 is treated as port 1, so port 0 pin 5 gives 4.
/// </summary>
int GetPinIndex(int port,int pin,int enabled=1)
{
int index=PMConstants.Int32DefaultValue;
if(!Convert.ToBoolean(enabled))
return index;
if(pin<=0)
return index;
index=pin-1;
if(port<=0)
return index;
index+=(port-1)*17;
return index;
}
/// <summary>
/// Starts from a deep clone of the local server settings, so settings the Mach3 file lacks are
/// kept. Only Motors, Axes, InputPins, OutputPins and Spindle are replaced. All five readers run
/// and their results are assigned before the success check, so a failed import still leaves partial
/// data in ImportedConfiguration.
/// </summary>
bool _importMach3()
{
bool result=default(bool);
// This runs outside the try block, so an exception from DeepClone reaches the catch in Import.
Import_ImportingServerSettings=_configurationDataViewModel.ServerSettingsLocalCopy!=null?_configurationDataViewModel.ServerSettingsLocalCopy.DeepClone():new ServerConfig();
try{
var config=LoadConfiguration(Import_LastImportedConfiguration);
// Deserialize with "as" gives null for a wrong root type. A null config or a missing Preferences
// section is logged as a warning and yields false.
if(config!=null&&config.Preferences!=null)
{
bool success,motorsOk,axesOk,inputsOk,outputsOk;
Import_ImportingServerSettings.Device.Motors=ReadMotors(config,out motorsOk);
Import_ImportingServerSettings.Device.Axes=ReadAxes(config,out axesOk);
Import_ImportingServerSettings.Device.InputPins=ReadInputPins(config,out inputsOk);
Import_ImportingServerSettings.Device.OutputPins=ReadOutputPins(config,out outputsOk);
Import_ImportingServerSettings.Spindle=ReadSpindleSettings(config,out success);
// Fails if any one reader reported an exception.
if(!(motorsOk&&axesOk&&inputsOk&&outputsOk&&success))
return false;
}else
{
PMExceptionHandler.LogMessage("cbzf_fzyy",PMExceptionHandler.Level.Warning,"");
result=false;
return result;
}
return true;
}catch(Exception ex)
{
// Load errors such as a missing file or XML that does not deserialize end up here and yield false.
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"cbzf_fuhagf");
result=false;
}
return result;
}
static XmlReaderSettings CreateSafeReaderSettings()
{
// Makes the reader skip DTDs and gives it no resolver, so DOCTYPE declarations are skipped and
// external references are not fetched. Both file readers use these settings.
return new XmlReaderSettings{DtdProcessing=DtdProcessing.Ignore,XmlResolver=null};
}
/// <summary>
/// Opens the file read-only and deserializes it through a reader built with the settings above. The
/// stream is disposed in the finally block even when deserialization throws, and all exceptions
/// propagate to _importMach3.
/// </summary>
Mach3XMLConfiguration LoadConfiguration(string filePath)
{
XmlSerializer serializer=new XmlSerializer(typeof(Mach3XMLConfiguration));
// This line is outside the try block, so a null or missing path throws before the finally block is
// entered.
FileStream stream=new FileStream(filePath,FileMode.Open,FileAccess.Read);
try{
using(XmlReader reader=XmlReader.Create(stream,CreateSafeReaderSettings()))
return serializer.Deserialize(reader)as Mach3XMLConfiguration;
}finally
{
if(stream!=null)
stream.Dispose();
}
}
/// <summary>
/// Returns true only when the file parses as XML and its root has a direct Mach3Config child. A
/// null path returns false without logging. Any exception, such as a missing file or malformed XML,
/// is logged and also gives false.
/// </summary>
bool IsMach3ConfigurationFile(string filePath)
{
try{
if(filePath!=null)
{
FileStream stream=new FileStream(filePath,FileMode.Open,FileAccess.Read);
try{
using(XmlReader reader=XmlReader.Create(stream,CreateSafeReaderSettings()))
{
// Element searches only the root's direct children, and the root's own name is not checked.
// XDocument.Load reads the whole document before the test.
if(XDocument.Load(reader).Root.Element("Mach3Config")!=null)return true;
}
}finally
{
if(stream!=null)
stream.Dispose();
}
}
}catch(Exception ex)
{
PMExceptionHandler.Log(ex,PMExceptionHandler.Level.Error,"cbzf_hdiyfhts_czeyhhbhdbehz");
}
return false;
}

}}
