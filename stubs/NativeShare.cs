// Stand-in for the device's share sheet (the NativeShare plugin): it prints what it would share.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public string ShareMessage;
    public void Share() => System.Console.WriteLine("NativeShare: " + ShareMessage);
}
