// The site's page scripts, served by javascript.aspx: launching through the hidden launch frame,
// reconnecting, the launches that wait while a desktop starts, the restart question, the feedback
// area and the logon form.
var lastActivity = new Date().getTime();
var pageLoadTime = lastActivity;
var lightboxText;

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

// An embedded launch (appembed.aspx) in a window of its own, of the client's size.
function appEmbed(url, width, height) {
	return window.open(url, "_blank", "width=" + width + ",height=" + height + ",resizable=yes");
}

function addTimeToURL(url, name, time) {
	return url + (url.indexOf("?") < 0 ? "?" : "&") + name + "=" + time;
}

function addCurrentTimeToURL(url, name) {
	return addTimeToURL(url, name, new Date().getTime());
}

function addPageLoadTimeToURL(url, name) {
	return addTimeToURL(url, name, pageLoadTime);
}

function addCurrentTimeToHref(link, href, name) {
	link.href = addCurrentTimeToURL(href.replace(/&amp;/g, "&"), name);
}

// Loads the URL, with the current time added, in the window (a session's frame of reconnect.aspx).
function addCurrentTimeToWindowLocation(win, url, name) {
	win.location.href = addCurrentTimeToURL(url, name);
}

// The retry frame's page (retry.aspx) calls these in the page holding the frame once a resource
// that was starting is ready: its progress image shows so, and the tab headers stop showing
// that one of their resources is connecting.
function showResourceReady(appId) {
	var image = document.getElementById("spinner_" + appId);
	if (image) {
		image.src = "../media/LaunchReady.gif";
		image.className = "ready";
	}
}

// The user starts it from its link.
function updateDelayedManualLaunchUI(appId) {
	showResourceReady(appId);
}

// The retry frame starts it; the message (HTML) says that it is ready.
function updateDelayedAutoLaunchUI(appId, message) {
	showResourceReady(appId);
	var text = document.createElement("p");
	text.innerHTML = message;
	alert(text.textContent);
}

// The direct launch page's waiting paragraph becomes the launch link.
function updateDelayedDirectLaunchUI(appId, launchLinkHtml) {
	var waiting = document.getElementById("delayedLaunch");
	if (waiting) {
		waiting.outerHTML = launchLinkHtml;
	}
}

function hideTabHeaderConnectingIcon(appId, tabName) {
	var names = [tabName, "AllResources"];
	for (var i = 0; i < names.length; i++) {
		var icon = document.getElementById("tabConnecting_" + names[i]);
		if (icon) {
			icon.style.display = "none";
		}
	}
}

// The restart question (the full layout's lightbox): OK follows the restart link. A desktop that
// is still starting has the question that says so.
function showLightboxWithMessage(link, message, readyMessage, appId) {
	var image = appId == null ? null : document.getElementById("spinner_" + appId);
	lightboxText = image != null && image.className != "ready" ? message : readyMessage;
	displayLightbox(link);
}

function displayLightbox(link) {
	if (confirm(lightboxText)) {
		location.href = link.href;
	}
}

// The direct launch page's restart links ask the question of its own restart link, which goes
// to the confirmation page (in the compact layout, the links go there).
function setLightboxText() {
	lightboxText = document.getElementById("restartLink").title;
}

function confirmRestart() {
	location.href = document.getElementById("restartLink").href;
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
