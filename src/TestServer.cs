/*
 * A button that starts a server and registers it with the master server.
 */
using UnityEngine;

public class TestServer : MonoBehaviour
{
	private void OnGUI()
	{
		if (GUILayout.Button("Start Server"))
		{
			// Allows up to 32 connections on port 25002, and uses NAT punchthrough only when there
			// is no public address.
			Network.InitializeServer(32, 25002, !Network.HavePublicAddress());
			MasterServer.RegisterHost("MyUniqueGameType", "JohnDoes game", "l33t game for all");
		}
	}
}
