/*
 * Component that requires a MeshRenderer on its object; its Start and Update are empty.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class SortingLayerExposed : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

}
