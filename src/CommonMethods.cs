/*
 * Static helpers used across scenes. They forward messages to the Unity log and send Photon RPCs,
 * which are skipped entirely in local multiplayer. They also turn a match winner and mission
 * outcome into the end-of-match text shown to the local player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CommonMethods
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// Calls photonView.RPC only when not in local multiplayer. In local mode nothing is sent and
    /// no error is raised, so callers cannot assume the remote method ran.
    /// </summary>
    public static void Call_RPC(PhotonView photonView, string methodname, PhotonTargets target, params object[] args)
    {
        if (!CentralVariables.isLocalMultiplayer)
        {
            Debug.Log("RPC starts --" + methodname);
            photonView.RPC(methodname, target, args);
        }
    }
    /// <summary>
    /// Chooses the message set by comparing the winner with the local GAME_MODE. For example, a
    /// matching winner with Escaped gives the success text, and a different winner gives the victim
    /// text. TimeUp reads the same on both sides. Any state without a case returns an empty string.
    /// </summary>
    public static string GetResultStringForStatus(CentralVariables.MP_MODE pWinner,CentralVariables.Mission_State pMissionStats)
    {
        if (pWinner == CentralVariables.GAME_MODE)
        {
            switch (pMissionStats)
            {
                case CentralVariables.Mission_State.Caught:
                    return "You have caught the player. Good Job!";
                case CentralVariables.Mission_State.Escaped:
                    return "Congrats! You have successfully stolen the item.";
                case CentralVariables.Mission_State.TimeUp:
                    return "Your time is up. Try to hurry next time.";
                case CentralVariables.Mission_State.Left:
                    return "Your Opponent could not beat you and left.";

            }
        }
        else
        {
            switch (pMissionStats)
            {
                case CentralVariables.Mission_State.Caught:
                    return "You have been caught by Miss T. Better luck next time.";
                case CentralVariables.Mission_State.Escaped:
                    return "The intruder has stolen from your house and has escape.";
                case CentralVariables.Mission_State.TimeUp:
                    return "Your time is up. Try to hurry next time.";
                case CentralVariables.Mission_State.Left:
                    return "You lost the match due to slow internet connection.";
            }
        }
        return string.Empty;
    }
}
