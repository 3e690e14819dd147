// Stand-in for FingerGestures 3 (input plug-in): the host's one finger (or pinch) becomes the gesture messages the game's scripts receive, with the collider under it.
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures
{
    private static readonly Finger finger = new Finger();
    private static readonly Touching touches = new Touching();
    private static readonly Queue<System.Action> nextFrames = new Queue<System.Action>();
    private static Vector2 fingerPosition;
    private static Vector2 startPosition;
    private static GameObject startHit;
    private static bool dragging;
    private static bool hooked;

    public enum SwipeDirection
    {
        None = 0,
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8,
        UpperLeftDiagonal = 16,
        UpperRightDiagonal = 32,
        LowerRightDiagonal = 64,
        LowerLeftDiagonal = 128
    }

    public interface IFingerList
    {
        int Count { get; }
    }

    public class Finger
    {
        public bool IsDown { get; internal set; }

        public bool WasDown { get; internal set; }
    }

    private class Touching : IFingerList
    {
        public int Count { get; set; }
    }

    public static IFingerList Touches
    {
        get { return touches; }
    }

    public static Finger GetFinger(int index)
    {
        return finger;
    }

    // The host: each call is what the finger does in one coming frame, in order.
    public static void Down(Vector2 screenPosition)
    {
        Queue(() =>
        {
            fingerPosition = startPosition = screenPosition;
            startHit = Hit(screenPosition);
            dragging = false;
            finger.IsDown = true;
            touches.Count = 1;
            Send("OnFingerDown", new FingerDownEvent { Position = screenPosition, Raycast = new ScreenRaycastData { GameObject = startHit } });
            tk2dUIItem.HostDown(startHit);
        });
    }

    public static void Move(Vector2 screenPosition)
    {
        Queue(() =>
        {
            Vector2 delta = screenPosition - fingerPosition;
            Vector3 worldDelta = Camera.main == null ? Vector3.zero : Camera.main.ScreenToWorldPoint(screenPosition) - Camera.main.ScreenToWorldPoint(fingerPosition);
            fingerPosition = screenPosition;
            Send("OnFingerMove", new FingerMotionEvent { Position = screenPosition, Raycast = new ScreenRaycastData { GameObject = Hit(screenPosition) } });
            Send("OnDrag", new DragGesture { Position = screenPosition, StartPosition = startPosition, DeltaMove = delta, State = dragging ? GestureRecognitionState.InProgress : GestureRecognitionState.Started, Raycast = new ScreenRaycastData { GameObject = startHit } });
            dragging = true;
            tk2dUIItem.HostDrag(worldDelta);
        });
    }

    public static void Up(bool tap, SwipeDirection swipe)
    {
        Queue(() =>
        {
            finger.IsDown = false;
            touches.Count = 0;
            ScreenRaycastData raycast = new ScreenRaycastData { GameObject = startHit };
            Send("OnFingerUp", new FingerUpEvent { Position = fingerPosition, Raycast = raycast });
            if (dragging)
            {
                Send("OnDrag", new DragGesture { Position = fingerPosition, StartPosition = startPosition, State = GestureRecognitionState.Ended, Raycast = raycast });
            }
            tk2dUIItem.HostUp();
            if (tap)
            {
                Send("OnTap", new TapGesture { Position = fingerPosition, StartPosition = startPosition, State = GestureRecognitionState.Ended, Raycast = new ScreenRaycastData { GameObject = Hit(fingerPosition) } });
            }
            if (swipe != SwipeDirection.None)
            {
                Send("OnSwipe", new SwipeGesture { Position = fingerPosition, StartPosition = startPosition, Direction = swipe, State = GestureRecognitionState.Ended, Raycast = raycast });
            }
        });
    }

    public static void Pinch(float delta, GestureRecognitionState state)
    {
        Queue(() =>
        {
            touches.Count = state == GestureRecognitionState.Ended ? 0 : 2;
            Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Send("OnPinch", new PinchGesture { Position = center, StartPosition = center, Delta = delta, State = state });
        });
    }

    // The collider under a screen point, through the cameras from the top one down; the nearest along the view wins.
    public static GameObject Hit(Vector2 screenPosition)
    {
        List<Camera> cameras = new List<Camera>(Object.FindObjectsOfType<Camera>());
        cameras.Sort((a, b) => b.depth.CompareTo(a.depth));
        foreach (Camera camera in cameras)
        {
            Ray ray = camera.ScreenPointToRay(screenPosition);
            float best = float.MaxValue;
            GameObject hit = null;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.enabled && c.bounds.IntersectRay(ray, out float distance) && distance < best)
                {
                    best = distance;
                    hit = c.gameObject;
                }
            }
            if (hit != null)
            {
                return hit;
            }
        }
        return null;
    }

    private static void Queue(System.Action step)
    {
        if (!hooked)
        {
            hooked = true;
            PlayerLoop.EarlyUpdate += () =>
            {
                finger.WasDown = finger.IsDown;
                if (nextFrames.Count > 0)
                {
                    nextFrames.Dequeue()();
                }
            };
        }
        nextFrames.Enqueue(step);
    }

    private static void Send(string message, object gesture)
    {
        Input.mousePosition = fingerPosition;
        HashSet<GameObject> receivers = new HashSet<GameObject>();
        foreach (MonoBehaviour receiver in Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (receivers.Add(receiver.gameObject))
            {
                receiver.gameObject.SendMessage(message, gesture);
            }
        }
    }
}

public enum GestureRecognitionState
{
    Ready,
    Started,
    InProgress,
    Failed,
    Ended
}

public struct ScreenRaycastData
{
    public GameObject GameObject { get; internal set; }
}

public class Gesture
{
    public Vector2 Position { get; internal set; }

    public Vector2 StartPosition { get; internal set; }

    public ScreenRaycastData Raycast { get; internal set; }

    public GestureRecognitionState State { get; internal set; }
}

public class TapGesture : Gesture
{
}

public class SwipeGesture : Gesture
{
    public FingerGestures.SwipeDirection Direction { get; internal set; }
}

public class DragGesture : Gesture
{
    public Vector2 DeltaMove { get; internal set; }
}

public class PinchGesture : Gesture
{
    public float Delta { get; internal set; }
}

public class FingerEvent
{
    public Vector2 Position { get; internal set; }

    public ScreenRaycastData Raycast { get; internal set; }
}

public class FingerDownEvent : FingerEvent
{
}

public class FingerUpEvent : FingerEvent
{
}

public class FingerMotionEvent : FingerEvent
{
}
