// Stand-in for Photon PUN classic's view side: Photon.MonoBehaviour, PhotonView (ownership, RPC), PhotonTargets, PunRPC, PhotonStream, PhotonMessageInfo, PhotonTransformView.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public enum PhotonTargets { All, Others, AllViaServer }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonView : Photon.MonoBehaviour
{
	internal int ownerId;
	int id;

	public int viewID
	{
		get { if (id == 0) id = ++PhotonServer.lastViewId; return id; }
		set { id = value; }
	}

	// Scene views (owner 0) belong to the master client, or to this client outside a room.
	public bool isMine
	{
		get { return ownerId == 0 ? !PhotonNetwork.inRoom || PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID; }
	}

	/// <summary>
	/// Others is only recorded in PhotonServer.SentRpcs; All and AllViaServer just run the [PunRPC]
	/// method here and send nothing on, whereas PUN sends both to the other clients too.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others)
		{
			PhotonServer.SentRpcs.Add((methodName, parameters));
			return;
		}
		int count = parameters == null ? 0 : parameters.Length;
		bool found = false;
		foreach (var mb in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
		{
			var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == methodName && x.IsDefined(typeof(PunRPC), true) && x.GetParameters().Length == count);
			if (m == null) continue;
			m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, parameters, null);
			found = true;
		}
		if (!found) Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [PunRPC] property!");
	}
}

public class PhotonStream
{
	public bool isWriting { get; internal set; }
}

public struct PhotonMessageInfo { }

public class PhotonTransformView : MonoBehaviour { }
