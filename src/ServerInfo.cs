/*
 * Pairs one HostData entry with a ping time, which the constructor starts at 999, and a float
 * timestamp.
 */
using UnityEngine;

public class ServerInfo
{
    public HostData data = null;
    public int pingTime = 0;
    public float timeLastPeep = 0;

    public ServerInfo() 
    {
        this.pingTime = 999;
    }

}
