using System;
using UnityEngine;

[Serializable]
public partial class Setting : MonoBehaviour
{
	

}
