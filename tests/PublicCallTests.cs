/*
 * Checks that EZReferenceID parses its own text back and keeps its values on unparseable text, and
 * that ComponentMemberListComparer orders lists by name.
 */
using System;
using System.Collections;
using Xunit;

public class PublicCallTests : Game {
	[Fact]
	public void ReferenceIdParsesItsOwnText() {
		EZReferenceID id = new EZReferenceID(Guid.NewGuid(), 3), back = new EZReferenceID();
		back.Parse(id.ToString());
		Assert.Equal((id.objGUID, 3), (back.objGUID, back.componentIndex));
		// Text it cannot parse leaves the earlier values in place.
		back.Parse("no tab");
		Assert.Equal((id.objGUID, 3), (back.objGUID, back.componentIndex));
	}

	[Fact]
	public void ComparerSortsByName() {
		ArrayList lists = new ArrayList();
		foreach (string name in new[] { "b", "c", "a" })
			lists.Add(new ComponentMemberList { name = name });
		lists.Sort(new ComponentMemberListComparer());
		Assert.Equal("abc", string.Concat(Array.ConvertAll(lists.ToArray(), l => ((ComponentMemberList) l).name)));
	}
}
