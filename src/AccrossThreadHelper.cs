using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AccrossThreadHelper : MonoSingleton<AccrossThreadHelper>
{
    private List<AccrossThreadFunc> delegateList;

    private void Start()
    {
        delegateList = new List<AccrossThreadFunc>();
        StartCoroutine(Done());
    }

    /// <summary>
    /// Runs queued delegates on the main thread about every 0.1 s, then clears the queue. The queue
    /// is locked meanwhile, so a worker thread's add waits and is not lost.
    /// </summary>
    private IEnumerator Done()
    {
        while (true)
        {
            lock (delegateList)
            {
                if (delegateList.Count > 0)
                {
                    foreach (AccrossThreadFunc item in delegateList)
                    {
                        item.Invoke();
                    }
                    delegateList.Clear();
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    public delegate void AccrossThreadFunc();
    public void AddDelegate(AccrossThreadFunc func)
    {
        // The list is created in Start, so calling this before Start runs throws.
        lock (delegateList)
        {
            delegateList.Add(func);
        }
    }
}
