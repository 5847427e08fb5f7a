/*
 * Sorts ComponentMemberList objects by name through the non-generic IComparer interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ComponentMemberListComparer : IComparer {
	static ComponentMemberList l1;
	static ComponentMemberList l2;

	int IComparer.Compare(
		Object a, Object b ) {
		// An argument of any other type throws InvalidCastException.
		l1 = (ComponentMemberList) a;
		l2 = (ComponentMemberList) b;
		return l1.name.CompareTo( l2.name );
	}
}
