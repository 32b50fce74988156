/*
 * Provides a global event bus keyed by string. A single instance holds one dictionary of
 * argument-less UnityEvents and one of single-object events, and static methods add, remove and
 * invoke listeners by name. An entry is created on the first StartListening for its name, and each
 * name belongs in only one dictionary. Triggering looks only in the matching dictionary and logs
 * when the name is absent. This instance's Awake must run before any static call, because
 * StartListening and TriggerEvent read the instance directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[System.Serializable]
public class ArgEventStruct : UnityEvent<object> {}

public class EventManager : MonoBehaviour {

	// we want s dictionary which holds arguments
	Dictionary<string, UnityEvent> eventWithNoParamDictionary;
	Dictionary<string, ArgEventStruct> eventWithOneParamDictionary;

	private static EventManager instance;

	/// <summary>
	/// The first instance becomes the singleton and creates both dictionaries; a later instance
	/// logs an error and destroys its object. The object then persists across scene loads, and the
	/// main menu scene is loaded.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			eventWithNoParamDictionary = new Dictionary<string, UnityEvent>();
			eventWithOneParamDictionary = new Dictionary<string, ArgEventStruct>();
		}

		else if (instance != this)
		{
			Debug.LogError("Unexpected duplicate eventManager instance");
			Destroy(gameObject);
		}

		DontDestroyOnLoad(this);
		
		SceneManager.LoadScene("MainMenu");

	}

	public static void StartListening(string eventName, UnityAction listener) {

		UnityEvent thisEvent = null;
		// Entries are kept even after their last listener is removed. A name that has been
		// registered once therefore never triggers the missing-name warning again; triggering it
		// simply invokes an empty event.
		if (!instance.eventWithNoParamDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent = new UnityEvent();
			instance.eventWithNoParamDictionary.Add(eventName, thisEvent);
		}
		thisEvent.AddListener(listener);
		
		UpdateEventDictionaryLog();
	}
	
	public static void StartListening(string eventName, UnityAction<object> listener) {

		ArgEventStruct thisEvent = null;
		if (!instance.eventWithOneParamDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent = new ArgEventStruct();
			instance.eventWithOneParamDictionary.Add(eventName, thisEvent);
		}
		thisEvent.AddListener(listener);

		UpdateEventDictionaryLog();
	}

	public static void StopListening(string eventName, UnityAction listener) {

		if (instance == null)
			return;

		UnityEvent thisEvent = null;
		if (instance.eventWithNoParamDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent.RemoveListener(listener);
		}
		
		UpdateEventDictionaryLog();
	}
	
	public static void StopListening(string eventName, UnityAction<object> listener) {

		if (instance == null)
			return;
		
		ArgEventStruct thisEvent = null;
		if (instance.eventWithOneParamDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent.RemoveListener(listener);
		}
		
		UpdateEventDictionaryLog();
	}

	public static void TriggerEvent(string eventName){
		UnityEvent thisEvent = null;
		if (instance.eventWithNoParamDictionary.TryGetValue(eventName, out thisEvent))
		{
			 thisEvent.Invoke();
		}

		else
		{
			Debug.LogWarning("TryGetValue " + eventName + " from No Param Dictionary failed");
			// On a miss, the other dictionary is also checked. Calling an event with the wrong
			// argument form therefore logs an error, not just a warning.
			if (instance.eventWithOneParamDictionary.ContainsKey(eventName))
			{
				Debug.LogError(eventName + " exists in the One Param Dictionary!");
			}
		}
	}
	
	public static void TriggerEvent(string eventName, object arg)
	{
		ArgEventStruct thisEvent = null;
		// A null argument is rejected before any lookup, so listeners of one-parameter events
		// never receive null.
		if (arg == null)
		{
			Debug.LogError("Trigger Event object null. EventName: " + eventName);
			return;
		}

		if (instance.eventWithOneParamDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent.Invoke(arg);
		}

		else
		{
			Debug.LogWarning("TryGetValue " + eventName + " from One Param Dictionary failed");
			if (instance.eventWithNoParamDictionary.ContainsKey(eventName))
			{
				Debug.LogError(eventName + " exists in the No Param Dictionary!");
			}
		}
	}

	static void UpdateEventDictionaryLog()
	{
		
	}
}
