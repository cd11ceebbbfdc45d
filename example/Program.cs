using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: builds the "game" scene as loading it would, then plays about 30 seconds of a run,
/// feeding mover a short scripted sequence of drags and taps, and prints once per second what the
/// run computed. Every figure comes from the project's own scripts.
/// </summary>
public static class Program
{
    public static int Main()
    {
        EngineHost.Reset();
        PlayerPrefs.SetInt("tutorial", -1);
        var s = GameScene.Build();
        var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Console.WriteLine(" t(s)  dist  HP      heat   karma  chain  level  time      shaft pieces");
        for (int sec = 1; sec <= 30; sec++)
        {
            for (int f = 0; f < 60; f++)
            {
                int frame = (sec - 1) * 60 + f;
                // Every 2 s: a drag aims the soul for half a second; then a tap attacks.
                switch (frame % 120)
                {
                    case 10: s.mover.OnPointerDown(new PointerEventData(centre)); s.mover.OnBeginDrag(new PointerEventData(centre)); break;
                    case 11: case 20: case 30: s.mover.OnDrag(new PointerEventData(centre + new Vector2((sec % 2 == 0 ? 1 : -1) * 200, -300))); break;
                    case 40: s.mover.OnPointerUp(new PointerEventData(centre)); s.mover.OnEndDrag(new PointerEventData(centre)); break;
                    case 80: s.mover.OnPointerDown(new PointerEventData(centre)); break;
                    case 82: s.mover.OnPointerUp(new PointerEventData(centre)); break;
                }
                EngineHost.Step();
            }
            Console.WriteLine($"{sec,5} {als.dstc,5} {als.plrhp,3}/{als.plrhp_max,-3} {als.sp,6:F2} {als.alkrm,6} {als.combo,6} {als.lvl,6}  {s.timer.GetComponent<UnityEngine.UI.Text>().text}  {Pieces()}");
        }
        Console.WriteLine(EngineHost.errors.Count == 0 ? "no script errors" : EngineHost.errors.Count + " script errors");
        return 0;
    }

    /// <summary>How many pieces the stage generator has placed through the pool and are still out.</summary>
    static int Pieces()
    {
        int n = 0;
        foreach (var list in ObjectPool.instance.pooledGameObjects.Values)
            foreach (var go in list) if (go && go.activeInHierarchy) n++;
        return n;
    }
}
