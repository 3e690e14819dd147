// Stand-in for Mobile Native Share (asset-store plug-in): the game only requires the component beside its SaveImporter.
using UnityEngine;

public class MobileNativeShare : MonoBehaviour
{
}
