/*
 * Lazily builds one shared instance that stores the world-space rectangle the main camera sees at
 * depth 10, so Camera.main must exist on first access.
 */
using UnityEngine;

public class ScreenManager{

	static ScreenManager instance;
	public static ScreenManager Instance{
		get{
			if(instance == null){ instance = new ScreenManager(); }
			return instance;
		}
	}

    public Rect screenRect;

	public ScreenManager(){
        // Viewport (0,0) and (1,1) pushed 10 units deep give the bottom-left and top-right world
        // corners; the rect is computed only here.
        Vector3 layerScreenMin = Camera.main.ViewportToWorldPoint(Vector3.zero + Vector3.forward * 10);
        Vector3 layerScreenMax = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0) + Vector3.forward * 10);
        screenRect.x = layerScreenMin.x;
        screenRect.y = layerScreenMin.y;
        screenRect.width  = (layerScreenMax - layerScreenMin).x;
        screenRect.height = (layerScreenMax - layerScreenMin).y;
    }
}
