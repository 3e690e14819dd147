using UnityEngine;

public class VersionPrefab : MonoBehaviour
{
    public int versionMajor;
    public int versionMinor;
    public int BuildNumber;
}
