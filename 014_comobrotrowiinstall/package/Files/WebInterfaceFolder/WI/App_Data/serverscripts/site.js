// The site's page scripts, served by javascript.aspx: launching through the hidden launch frame,
// the feedback area and the logon form.
var lastActivity = new Date().getTime();

// A resource's link: its launcher page, loaded in the page's hidden launch frame (the launcher
// then asks for the launch file), or in the window when the page has no frame.
function launch(link) {
	var frame = document.getElementById("launchFrame");
	if (frame) {
		frame.src = link.href;
	} else {
		location.href = link.href;
	}
}

function autolaunch(url) {
	launch({ href: url });
}

function addCurrentTimeToURL(url, name) {
	return url + (url.indexOf("?") < 0 ? "?" : "&") + name + "=" + new Date().getTime();
}

function addCurrentTimeToHref(link, href, name) {
	link.href = addCurrentTimeToURL(href.replace(/&amp;/g, "&"), name);
}

function resetSessionTimeout() {
	lastActivity = new Date().getTime();
}

function clearFeedback() {
	var feedback = document.getElementById("feedback");
	if (feedback) {
		feedback.style.display = "none";
	}
}

// The logon form: the user name and password are for the explicit logon only.
function onLoginTypeChange(select) {
	var isExplicit = select.value == "Explicit";
	var names = ["user", "password", "domain", "passcode"];
	for (var i = 0; i < names.length; i++) {
		var field = document.getElementById(names[i]);
		if (field) {
			field.disabled = !isExplicit;
		}
	}
}
