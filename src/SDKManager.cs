/*
 * Empty MonoBehaviour component with no fields or methods of its own.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SDKManager : MonoBehaviour
{
   
}
