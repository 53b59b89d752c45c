using System;
using UnityEngine;

[Serializable]
public partial class moveHeliCircle : MonoBehaviour
{
	

}
