// Stand-in for Photon PUN classic's client API: PhotonNetwork (connect, lobby, rooms, Instantiate, callbacks by SendMessage a frame later), PhotonPlayer, Room, RoomOptions, TypedLobby, DisconnectCause.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class PhotonPlayer
{
	public int ID { get; internal set; } = -1;
	public bool IsMasterClient { get { return PhotonNetwork.room != null && PhotonNetwork.room.masterId == ID; } }
}

public class Room
{
	internal List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal int masterId;
	public int MaxPlayers { get; set; }
	public bool IsOpen { get; set; } = true;
	public bool IsVisible { get; set; } = true;
	public int PlayerCount { get { return players.Count; } }
	internal bool HasSpace { get { return MaxPlayers == 0 || players.Count < MaxPlayers; } }
}

public class RoomOptions
{
	public byte MaxPlayers { get; set; }
}

public class TypedLobby { }

public enum DisconnectCause { DisconnectByClientTimeout, ExceptionOnConnect }

public static class PhotonNetwork
{
	public static bool connected { get; private set; }
	public static Room room { get; private set; }
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer();
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get { return player.IsMasterClient; } }

	// Connects and joins the lobby (PUN's autoJoinLobby): OnJoinedLobby; OnFailedToConnectToPhoton while the server is unreachable.
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (PhotonServer.Unreachable)
		{
			Engine.Later(() => Send("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect));
			return true;
		}
		Engine.Later(() =>
		{
			connected = true;
			Send("OnJoinedLobby");
		});
		return true;
	}

	public static bool JoinRandomRoom()
	{
		if (!Ready("JoinRandomRoom")) return false;
		Engine.Later(() =>
		{
			var r = PhotonServer.rooms.FirstOrDefault(x => x.IsOpen && x.IsVisible && x.HasSpace);
			if (r == null)
			{
				Send("OnPhotonRandomJoinFailed", new object[] { (short)32760, "No match found" });
				return;
			}
			Enter(r, r.players.Max(p => p.ID) + 1);
			Send("OnJoinedRoom");
		});
		return true;
	}

	/// <summary>
	/// roomName and typedLobby are ignored, and the new room is not added to PhotonServer.rooms, so
	/// JoinRandomRoom never finds it, whereas in PUN a created open, visible room can be joined by
	/// others.
	/// </summary>
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!Ready("CreateRoom")) return false;
		var o = roomOptions ?? new RoomOptions();
		Engine.Later(() =>
		{
			Enter(new Room { MaxPlayers = o.MaxPlayers, masterId = 1 }, 1);
			Send("OnJoinedRoom");
		});
		return true;
	}

	/// <summary>
	/// Leaves and disconnects at once and sends no OnDisconnectedFromPhoton, which PUN sends once
	/// it has disconnected.
	/// </summary>
	public static void Disconnect()
	{
		Leave();
		connected = false;
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		return Spawn(prefabName, position, rotation, player.ID);
	}

	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
	{
		if (isMasterClient) return Spawn(prefabName, position, rotation, 0);
		Debug.LogError("Failed to InstantiateSceneObject prefab: " + prefabName + ". Client is not the MasterClient in this room.");
		return null;
	}

	internal static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, int owner)
	{
		var prefab = inRoom ? Resources.Load<GameObject>(prefabName) : null;
		if (prefab == null)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + (inRoom ? ". It is not a registered prefab." : ". Client should be in a room."));
			return null;
		}
		var go = Object.Instantiate(prefab, position, rotation);
		var view = go.GetComponent<PhotonView>();
		if (view == null) view = go.AddComponent<PhotonView>();
		view.ownerId = owner;
		view.viewID = owner * 1000 + ++PhotonServer.lastViewId;
		return go;
	}

	static bool Ready(string op)
	{
		if (connected && !inRoom) return true;
		Debug.LogError(op + " failed: the client is not connected to the master server.");
		return false;
	}

	static void Enter(Room r, int id)
	{
		player.ID = id;
		r.players.Add(player);
		room = r;
	}

	static void Leave()
	{
		if (room != null && room.players.Remove(player) && room.PlayerCount == 0) PhotonServer.rooms.Remove(room);
		room = null;
		player.ID = -1;
	}

	// PUN's SendMonoMessage: every active GameObject with a MonoBehaviour gets the callback by SendMessage.
	internal static void Send(string callback, object arg = null)
	{
		foreach (var go in Object.FindObjectsOfType<MonoBehaviour>().Select(b => b.gameObject).Distinct().ToList())
			go.SendMessage(callback, arg);
	}

	internal static void Reset()
	{
		connected = false;
		room = null;
		player = new PhotonPlayer();
	}
}
