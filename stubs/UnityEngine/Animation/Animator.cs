// Stand-in for UnityEngine.Animator (plain): parameters, a current state a layer set by Play/CrossFade whose time runs
// with the frame time, bones found by name, IK position weights remembered.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;

        struct Layer { public string state; public float time; public float weight; }

        // Runtime state; a copy made by Instantiate starts afresh (owner differs), as a new Animator does.
        class State
        {
            public int owner;
            public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
            public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
            public readonly List<Layer> layers = new List<Layer>();
            public readonly Dictionary<AvatarIKGoal, float> ikPositionWeights = new Dictionary<AvatarIKGoal, float>();
        }
        State runtime;

        State S
        {
            get
            {
                if (runtime == null || runtime.owner != GetInstanceID()) { runtime = new State(); runtime.owner = GetInstanceID(); }
                return runtime;
            }
        }

        public Animator() { }

        public bool isInitialized { get { return true; } }

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name) { h ^= c; h *= 16777619; }
            return (int)h;
        }

        // ---- parameters ----
        public void SetBool(string name, bool value) { S.bools[name] = value; }
        public bool GetBool(string name) { bool v; return S.bools.TryGetValue(name, out v) && v; }
        public void SetFloat(string name, float value) { S.floats[name] = value; }
        public float GetFloat(string name) { float v; return S.floats.TryGetValue(name, out v) ? v : 0f; }
        // A trigger stays set (GetBool reads true) there are no transitions to consume it.
        public void SetTrigger(string name) { S.bools[name] = true; }

        // ---- states ----
        Layer GetLayer(int i)
        {
            while (S.layers.Count <= i) S.layers.Add(new Layer { state = "", time = 0f, weight = S.layers.Count == 0 ? 1f : 0f });
            return S.layers[i];
        }

        static string LayerName(int i) { return i == 0 ? "Base Layer" : "Layer " + i; }

        // Without a time, playing the state already current keeps its time; another state starts at 0.
        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            int i = layer < 0 ? 0 : layer;
            Layer l = GetLayer(i);
            if (!float.IsNegativeInfinity(normalizedTime)) l.time = normalizedTime;
            else if (l.state != stateName) l.time = 0f;
            l.state = stateName;
            S.layers[i] = l;
        }

        // The fade is not simulated: the state changes at once.
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Layer l = GetLayer(layerIndex);
            string full = l.state.Contains(".") ? l.state : LayerName(layerIndex) + "." + l.state;
            return new AnimatorStateInfo(full, l.time);
        }

        public float GetLayerWeight(int layerIndex) { return GetLayer(layerIndex).weight; }
        public void SetLayerWeight(int layerIndex, float weight)
        {
            Layer l = GetLayer(layerIndex);
            l.weight = weight;
            S.layers[layerIndex] = l;
        }

        internal override void EngineUpdate()
        {
            for (int i = 0; i < S.layers.Count; i++)
            {
                Layer l = S.layers[i];
                l.time += Time.deltaTime * speed;
                S.layers[i] = l;
            }
        }

        // ---- bones and IK ----
        // The descendant transform named as the bone (for example "RightHand"), or null.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) { return FindNamed(transform, humanBoneId.ToString()); }

        static Transform FindNamed(Transform t, string name)
        {
            if (t.name == name) return t;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform found = FindNamed(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { S.ikPositionWeights[goal] = value; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { float w; return S.ikPositionWeights.TryGetValue(goal, out w) ? w : 0f; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }

        public void SetLookAtPosition(Vector3 lookAtPosition) { }
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight) { }
    }
}
