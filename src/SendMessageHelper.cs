/*
 * Holds SendMessage calls in a static queue and delivers them from Update. RegisterSendMessage
 * locks the queue while adding, and Update takes items under the same lock. A call is only
 * delivered once an active helper's Update runs. Because the queue is static, any active instance
 * drains it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SendMessageContext
{
    public GameObject Target;
    public string MethodName;
    public object Value;
    public SendMessageOptions Options;

    public SendMessageContext(GameObject target,string methodName,object value,SendMessageOptions options)
    {
        Target = target;
        MethodName = methodName;
        Value = value;
        Options = options;
    }
}

public class SendMessageHelper : MonoBehaviour
{
    private static Queue<SendMessageContext> QueuedMessages = new Queue<SendMessageContext>();

    public static void RegisterSendMessage(SendMessageContext context)
    {
        lock (QueuedMessages)
        {
            QueuedMessages.Enqueue(context);
        }
    }

    void Update()
    {
        while (QueuedMessages.Count > 0)
        {
            SendMessageContext sc = null;
            lock (QueuedMessages)
            {
                sc = QueuedMessages.Dequeue();
            }
            sc.Target.SendMessage(sc.MethodName, sc.Value, sc.Options);
        }
    }

}
