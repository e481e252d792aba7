/*
 * Vibrates a Vibrator that may be null, doing nothing when it is null. It uses VibrationEffect on
 * API 26 and later and the older overloads below that. A sequence alternates off and on durations
 * in milliseconds, starting with a delay, and -1 makes it play once without repeating.
 */
using Android.OS;

namespace Bellanex.Client.AndroidClient.Utilities
{
	public static class VibrationHelpers
	{
		public const long LongPeriod = 300;     // ms
		public const long ShortPeriod = 150;    // ms

		public static void VibrateSequence(Vibrator vibrator, long[] sequence)
		{
			if ((int)Build.VERSION.SdkInt >= 26)
				vibrator?.Vibrate(VibrationEffect.CreateWaveform(sequence, -1));
			else
				vibrator?.Vibrate(sequence, -1);
		}

		public static void VibrateLong(Vibrator vibrator)
		{
			if ((int)Build.VERSION.SdkInt >= 26)
				vibrator?.Vibrate(VibrationEffect.CreateOneShot(LongPeriod, VibrationEffect.DefaultAmplitude));
			else
				vibrator?.Vibrate(LongPeriod);
		}

		public static void VibrateShort(Vibrator vibrator)
		{
			if ((int)Build.VERSION.SdkInt >= 26)
				vibrator?.Vibrate(VibrationEffect.CreateOneShot(ShortPeriod, VibrationEffect.DefaultAmplitude));
			else
				vibrator?.Vibrate(ShortPeriod);
		}
	}
}
