/*
 * Stand-in for Unity's Android bridge (Handheld, AndroidJavaObject, AndroidJavaClass): there is no
 * device or Java side here, so each call prints what it asks for.
 */
namespace UnityEngine
{
	public enum AndroidActivityIndicatorStyle { InversedLarge }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle)
		{
			style = indicatorStyle;
		}

		public static void StartActivityIndicator()
		{
			Host.Print("Activity indicator started (" + style + ")");
		}

		public static void StopActivityIndicator()
		{
			Host.Print("Activity indicator stopped");
		}
	}

	public class AndroidJavaObject
	{
		readonly string description;

		public AndroidJavaObject(string className, params object[] args)
		{
			description = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Host.Print("Java: " + description + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString()
		{
			return description;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Host.Print("Java: " + this + "." + methodName + "(" + string.Join(", ", args) + ")");
			// Unity returns what the Java method returns; this stub gives a new object named after
			// the call for AndroidJavaObject, else the type's default.
			return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject(this + "." + methodName + "()") : default(ReturnType);
		}
	}
}
