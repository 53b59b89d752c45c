using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public partial class TurretRot : MonoBehaviour
{
	

}
