// Stand-in for Vuforia's AR camera, which cannot run here: it keeps the callbacks that scripts
// register and the focus mode last set; a host starts, pauses and resumes it.
using System;

namespace Vuforia
{
    public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_CONTINUOUSAUTO }

    public class CameraDevice
    {
        public static CameraDevice Instance = new CameraDevice();
        public FocusMode focusMode = FocusMode.FOCUS_MODE_NORMAL;

        public bool SetFocusMode(FocusMode mode)
        {
            focusMode = mode;
            return true;
        }
    }

    public class VuforiaARController
    {
        public static VuforiaARController Instance = new VuforiaARController();
        private Action started;
        private Action<bool> paused;

        public void RegisterVuforiaStartedCallback(Action callback) => started += callback;
        public void RegisterOnPauseCallback(Action<bool> callback) => paused += callback;
        public void Start() => started?.Invoke();
        public void Pause(bool pause) => paused?.Invoke(pause);
    }
}
