/*
 * Serializable data for a branching dialog. Each NPC line carries its text, its audio and the
 * player responses it offers. Each response gives the NPC dialog index to go to next, or ends the
 * dialog.
 */
using UnityEngine;
using System;

namespace CrazyMinnow.SALSA.Examples
{
    #region data structures
    [Serializable]
    public class CM_PlayerResponse
    {
        public GameObject player;
        public string playerText;
        public AudioClip playerAudio;
        public int npcDialogIndex;
        public bool endDialog;
    }

    [Serializable]
    public class CM_NPCDialog
    {
        public GameObject npc;
        public string npcText;
        public AudioClip npcAudio;
        public CM_PlayerResponse[] playerResponse;
        public bool endDialog;
    }
    #endregion
}
