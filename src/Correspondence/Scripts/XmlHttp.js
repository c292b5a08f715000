// Named by rptstudentslist.aspx. The page's requests go through the Ajax proxies that stubs/Ajax writes into the
// page (Correspondence_rptstudentslist.<Method>), so this file adds nothing of its own.
