/*
 * Yield instruction that waits a given number of real seconds from its construction, unaffected by
 * Time.timeScale.
 */
using UnityEngine;
 
public sealed class WaitForSecondsRealtime : CustomYieldInstruction {
 
  private float waitTime;
 
  public WaitForSecondsRealtime(float time){
    waitTime = Time.realtimeSinceStartup + time;
  }
 
  public override bool keepWaiting {
    get {
      return Time.realtimeSinceStartup < waitTime;
    }
  }
}
