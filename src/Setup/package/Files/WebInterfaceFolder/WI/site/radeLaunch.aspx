<%-- A streamed launch (CTX_LaunchMethod=streaming): the launch page, answering with the .rad file. --%>
<!-- #include file="launch.aspx" -->
