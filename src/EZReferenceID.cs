using UnityEngine;
using System;

// Helps finding referenced objects
public class EZReferenceID {
	public int componentIndex;	// Index of the referenced component
	public Guid objGUID = Guid.Empty;

	public EZReferenceID() {
	}
		
	public EZReferenceID(
		string s ) {
		Parse( s );
	}

	public EZReferenceID(
		System.Guid guid,
		int compIdx ) {
		objGUID = guid;
		componentIndex = compIdx;
	}

	// Dump the state of this object to a string.
	public override string ToString() {
		// The "N" format gives 32 hex digits with no hyphens, and a tab separates the index.
		return objGUID.ToString( "N" ) + "\t" + componentIndex.ToString();
	}

	// Reverse the above
	public void Parse(
		string s ) {
		string[] a = s.Split( '\t' );
		// Input without a tab leaves both fields unchanged.
		if (a.Length < 2) {
			return;
		}
		// Guid accepts the hyphen-free "N" form written by ToString, so a string like 32 hex
		// digits, a tab, then "3" round-trips to componentIndex 3.
		objGUID = new System.Guid( a[0] );
		componentIndex = int.Parse( a[1] );
	}
}
