/*
 * Declares enumerations only; unassigned members take values from zero in order, so Alpha is 0 and
 * Epsilon is 4.
 */
namespace PassportPhoto.Models
{
	public enum Option
	{
		Alpha,
		Beta,
		Gamma,
		Delta,
		Epsilon
	}
}
namespace Modes
{
	public enum Mode
	{
		Normal,
		Extended,
		TopBottomMove
	}

	internal enum Tier
	{
		Lowest,
		Low,
		Medium,
		High,
		Highest
	}
	internal enum Stage
	{
		First,
		Second,
		Third,
		Fourth,
		Fifth,
		Sixth,
		Seventh,
		Eighth,
		Ninth,
		Tenth
	}
}
