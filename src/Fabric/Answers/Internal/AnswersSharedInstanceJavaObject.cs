/*
 * Wraps the Java Answers instance so Unity code can log analytics events on Android by calling a
 * named Java method.
 */
using UnityEngine;

namespace Fabric.Answers.Internal
{
	internal class AnswersSharedInstanceJavaObject
	{
		private AndroidJavaObject javaObject;
		
		public AnswersSharedInstanceJavaObject()
		{
			AndroidJavaClass javaClass = new AndroidJavaClass("com.crashlytics.android.answers.Answers");
			javaObject = javaClass.CallStatic<AndroidJavaObject>("getInstance", new object[0]);
		}
		
		public void Log(string methodName, AnswersEventInstanceJavaObject eventInstance)
		{
			// The Java method named by methodName receives the event's wrapped Java object as its
			// only argument.
			javaObject.Call(methodName, new object[] { eventInstance.javaObject });
		}
	}
}
