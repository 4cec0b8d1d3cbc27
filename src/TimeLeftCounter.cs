/*
 * Shows a countdown to a deadline set by set(sec), refreshing the text at most about ten times a
 * second. Once the deadline passes, it invokes OnComplete once and stops updating until set is
 * called again.
 */
using System;
using TMPro;
using UnityEngine;

public class TimeLeftCounter : MonoBehaviour {

    DateTime DateTimeLeft;
    public TextMeshProUGUI Counter;
    float _tUdateTime;
    bool _isActive;
    public Action OnComplete;

    void Start() {
        
    }

    void Update() {
        if(!_isActive) {
            return;
        }
        
        _tUdateTime += Time.deltaTime;
        if(_tUdateTime < 0.1f) {
            return;
        }
        _tUdateTime = 0;
        // Without a Counter, the deadline is never checked and OnComplete never fires.
        if(Counter ==  null) {
            return;
        }
        Counter.text = Utils.TimeLeft2String(DateTimeLeft);
        if(DateTimeLeft < DateTime.Now) {
            _isActive = false;
            OnComplete?.Invoke();
        }
    }

    public void set(int sec) {
        _isActive = true;
        DateTimeLeft = DateTime.Now.AddSeconds(sec);
    }
}
