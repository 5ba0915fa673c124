// Stand-in for the Photon game server, with the host's (tests') hooks: a remote player's room, remote players joining and leaving, an unreachable server, a dropped connection, remote objects, and the RPCs sent to other clients.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PhotonServer
{
	internal static List<Room> rooms = new List<Room>();
	internal static int lastViewId;
	// While set, connecting fails: OnFailedToConnectToPhoton(cause).
	public static bool Unreachable;

	// RPCs that went to other clients (no peer runs in-process).
	public static readonly List<(string method, object[] args)> SentRpcs = new List<(string, object[])>();

	// A remote player waits in an open two-player room, so JoinRandomRoom joins it and the local player is not master.
	public static void OpenRemoteRoom()
	{
		var r = new Room { MaxPlayers = 2, masterId = 1 };
		r.players.Add(new PhotonPlayer { ID = 1 });
		rooms.Add(r);
	}

	// A remote player joins the local player's room if it is open and has space (OnPhotonPlayerConnected); else null.
	public static PhotonPlayer AddRemotePlayer()
	{
		var r = PhotonNetwork.room;
		if (r == null || !r.IsOpen || !r.HasSpace) return null;
		var p = new PhotonPlayer { ID = r.players.Max(x => x.ID) + 1 };
		r.players.Add(p);
		Engine.Later(() => PhotonNetwork.Send("OnPhotonPlayerConnected", p));
		return p;
	}

	// The last remote player leaves: its objects are destroyed (OnPhotonPlayerDisconnected).
	public static void RemoveRemotePlayer()
	{
		var r = PhotonNetwork.room;
		var p = r?.players.LastOrDefault(x => x != PhotonNetwork.player);
		if (p == null) return;
		r.players.Remove(p);
		foreach (var v in Object.FindObjectsOfType<PhotonView>().Where(v => v.ownerId == p.ID)) Object.Destroy(v.gameObject);
		Engine.Later(() => PhotonNetwork.Send("OnPhotonPlayerDisconnected", p));
	}

	// The connection is lost: OnConnectionFail(cause).
	public static void DropConnection()
	{
		PhotonNetwork.Disconnect();
		Engine.Later(() => PhotonNetwork.Send("OnConnectionFail", DisconnectCause.DisconnectByClientTimeout));
	}

	// An object the (first) remote player instantiated: its PhotonView is not mine.
	public static GameObject InstantiateRemote(string prefabName, Vector3 position, Quaternion rotation)
	{
		return PhotonNetwork.Spawn(prefabName, position, rotation, PhotonNetwork.room.players.First(p => p != PhotonNetwork.player).ID);
	}

	internal static void Reset()
	{
		rooms.Clear();
		SentRpcs.Clear();
		lastViewId = 0;
		Unreachable = false;
		PhotonNetwork.Reset();
	}
}
