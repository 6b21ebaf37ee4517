using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Util;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds no behaviour; Start and Update are empty.
/// </summary>
public class LoadingScreen : MonoBehaviour {
    void Start()
    {
	}	
	void Update () {
		
	}
}
