using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// String-keyed events: every handler added under a name is called with the sender of a post of
/// that name.
/// </summary>
public class NotificationCenter {

	public delegate void Callback(Object sender);

	static NotificationCenter m_Instance = null;

	public static NotificationCenter getI {
		get {
			if(m_Instance == null){
				m_Instance = new NotificationCenter();
			}
			return m_Instance;
		}
	}

	Dictionary<string, List<Callback>> callbacks = new Dictionary<string, List<Callback>>();

	public void addCallback(string name, Callback callback){
		if(!callbacks.ContainsKey(name)){
			callbacks[name] = new List<Callback>();
		}
		callbacks[name].Add(callback);
	}

	public void removeCallback(string name, Callback callback){
		if(callbacks.ContainsKey(name)){
			callbacks[name].Remove(callback);
		}
	}

	public void postNotification(string name, Object sender){
		if(!callbacks.ContainsKey(name)){
			return;
		}
		List<Callback> list = callbacks[name];
		// Handlers add and remove themselves while a post runs, so a copy is walked; one removed
		// before its turn is not called, one added is called from the next post.
		foreach(Callback callback in list.ToArray()){
			if(list.Contains(callback)){
				callback(sender);
			}
		}
	}
}
