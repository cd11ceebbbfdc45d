/*
 * Copies the serialized sorting layer name and order onto every Renderer on this object, in edit
 * mode as well as at runtime, whenever either property is set.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
[ExecuteInEditMode]
public class SortingLayer : MonoBehaviour {

    void Awake(){
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    /// <summary>
    /// Reapplying after Inspector edits keeps the renderers matched to the serialized fields
    /// without entering play mode.
    /// </summary>
    void OnValidate(){
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    public string LayerName{
        get{ return layerName; }
        set{ 
            layerName = value;
            // This covers every Renderer on the object, not only the first one.
            foreach(var r in GetComponents<Renderer>()){
                r.sortingLayerName = layerName;
            }
        }
    }
    [SerializeField]
    int orderInLayer;
    public int OrderInLayer{
        get{ return orderInLayer; }
        set{ 
            orderInLayer = value;
            foreach(var r in GetComponents<Renderer>()){
                r.sortingOrder = orderInLayer;
            }
        }
    }

    Renderer _renderer;
    [SortingLayerAttribute]
    [SerializeField]
    string layerName = "Default";
}

/// <summary>
/// Empty marker attribute placed on layerName.
/// </summary>
class SortingLayerAttribute : PropertyAttribute{}
