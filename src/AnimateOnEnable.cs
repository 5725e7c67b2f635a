/*
 * Restarts the animator's "Base Layer.DefaultState" from its start each time the object is enabled
 * after Start has cached the animator.
 */
using UnityEngine;

public class AnimateOnEnable : MonoBehaviour
{
    private Animator _animator;
    private int _defaultStateHash;

    void Start()
    {
        _animator = GetComponent<Animator>();
        _defaultStateHash = Animator.StringToHash("Base Layer.DefaultState");
    }

    void OnEnable()
    {
        if (_animator != null)
        {
            _animator.Play(_defaultStateHash, 0, 0f);
        }
    }
}
