/*
 * Doubles the rigidbody's drag and angular drag on each collision, then lowers both by 2 per
 * second until they are back at the values captured in Awake. The component removes itself once
 * the rigidbody is gone.
 */
using System;
using UnityEngine;

public class RigidbodyFixer : MonoBehaviour
{
	private Rigidbody _rigidbody;

	private float _originalDrag;

	private float _originalAngularDrag;

	private void Awake()
	{
		_rigidbody = GetComponent<Rigidbody>();
		_originalDrag = _rigidbody.drag;
		_originalAngularDrag = _rigidbody.angularDrag;
	}

	private void OnCollisionEnter(Collision collisionInfo)
	{
		_rigidbody.angularDrag *= 2f;
		_rigidbody.drag *= 2f;
	}

	private float AdvanceValue(float x, float dXdT, float xMin)
	{
		// For example, x = 1.0 with deltaTime 0.1 gives 0.8, then clamps at xMin.
		float next = x + dXdT * Time.deltaTime;
		return next < xMin ? xMin : next;
	}

	private void Update()
	{
		if (_rigidbody)
		{
			_rigidbody.drag = AdvanceValue(_rigidbody.drag, -2f, _originalDrag);
			_rigidbody.angularDrag = AdvanceValue(_rigidbody.angularDrag, -2f, _originalAngularDrag);
		}
		else
		{
			UnityEngine.Object.Destroy(this);
		}
	}
}
