using System;
using UnityEngine;

[Serializable]
public partial class TurretRot : MonoBehaviour
{
	

}
