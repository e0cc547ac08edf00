/*
 * Stand-in for Fabric Answers' wrapper of a Java event object: it holds the event's Java object,
 * made through the Android Java stand-in.
 */
using UnityEngine;

namespace Fabric.Answers.Internal
{
	internal class AnswersEventInstanceJavaObject
	{
		public AndroidJavaObject javaObject;

		public AnswersEventInstanceJavaObject(string eventType)
		{
			javaObject = new AndroidJavaObject("com.crashlytics.android.answers." + eventType);
		}
	}
}
