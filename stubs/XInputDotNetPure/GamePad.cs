// Stand-in for the XInputDotNetPure gamepad binding: no pad is driven; the last motor levels set for
// each pad are kept where the host can read them.
namespace XInputDotNetPure {
	public enum PlayerIndex {
		One, Two, Three, Four
	}

	public static class GamePad {
		/// <summary>
		/// Stand-in only: the last left and right motor levels, one entry a pad.
		/// </summary>
		public static readonly float[] leftMotors = new float[4];
		public static readonly float[] rightMotors = new float[4];

		public static void SetVibration (PlayerIndex playerIndex, float leftMotor, float rightMotor) {
			leftMotors[(int)playerIndex] = leftMotor;
			rightMotors[(int)playerIndex] = rightMotor;
		}
	}
}
