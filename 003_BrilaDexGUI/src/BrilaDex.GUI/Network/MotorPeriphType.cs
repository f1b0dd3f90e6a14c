/*
 * Motor peripheral signal kinds, numbered explicitly from zero to five.
 */
namespace BrilaDex.GUI.Network
{

	public enum MotorPeriphType
	{
		PERIPH_HOME = 0,
		PERIPH_LIMIT_LOW = 1,
		PERIPH_LIMIT_HIGH = 2,
		PERIPH_STEP = 3,
		PERIPH_DIR = 4,
		PERIPH_ENABLE = 5
	}
}
