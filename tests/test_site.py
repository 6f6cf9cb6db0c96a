"""Runs the site with ./start.sh on a copy of src/ and drives the System Settings page over HTTP."""
import html.parser
import os
import re
import shutil
import signal
import sqlite3
import subprocess
import tempfile
import time
import unittest
import urllib.error
import urllib.parse
import urllib.request
import xml.etree.ElementTree as ET

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PORT = 8181
URL = 'http://127.0.0.1:%d/Default.aspx' % PORT
site = server = None


def setUpModule():
    global site
    site = tempfile.mkdtemp()
    shutil.copytree(os.path.join(ROOT, 'src'), site, dirs_exist_ok=True, ignore=shutil.ignore_patterns('*.db'))
    configure()


def tearDownModule():
    stop()
    shutil.rmtree(site)


def stop():
    if server:
        os.killpg(server.pid, signal.SIGTERM)
        server.wait()


def fetch(path='', fields=None):
    data = urllib.parse.urlencode(fields).encode() if fields is not None else None
    try:
        with urllib.request.urlopen(URL + path, data, timeout=120) as response:
            return response.status, response.read().decode()
    except urllib.error.HTTPError as error:
        return error.code, error.read().decode()
    except OSError:
        return None, ''


class Form(html.parser.HTMLParser):
    """The values a browser would post from the page."""

    def __init__(self, page):
        super().__init__()
        self.fields, self.select, self.textarea = {}, None, None
        self.feed(page)

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag == 'input' and a.get('name') and (a.get('type') != 'checkbox' or 'checked' in a):
            self.fields[a['name']] = a.get('value', 'on' if a.get('type') == 'checkbox' else '')
        elif tag == 'select':
            self.select = a['name']
        elif tag == 'option' and 'selected' in a:
            self.fields[self.select] = a['value']
        elif tag == 'textarea':
            self.textarea = a['name']
            self.fields[self.textarea] = ''

    def handle_data(self, data):
        if self.textarea:
            self.fields[self.textarea] += data

    def handle_endtag(self, tag):
        if tag == 'textarea':
            self.textarea = None


def post(button, **changes):
    """Loads the page, then clicks the button with the changed fields (None unchecks a box)."""
    fields = Form(fetch()[1]).fields
    fields.update(changes, __EVENTTARGET=button)
    answer = fetch('', {k: v for k, v in fields.items() if v is not None})
    time.sleep(1)  # a save restarts the application (Global.asax); Mono drops requests for a moment meanwhile
    return answer


def settings():
    return {e.get('key'): e.get('value') for e in ET.parse(os.path.join(site, 'web.config')).iter('add') if e.get('key')}


def configure(**values):
    """(Re)starts the site with the web.config of src/ and these appSettings (None removes one)."""
    global server
    stop()
    tree = ET.parse(os.path.join(ROOT, 'src', 'web.config'))
    app = tree.find('appSettings')
    values['UsageTrackingCode'] = marker = 'code-%f' % time.time()
    for key, value in values.items():
        for e in app.findall("add[@key='%s']" % key):
            app.remove(e)
        if value is not None:
            ET.SubElement(app, 'add', key=key, value=value)
    path = os.path.join(site, 'web.config')
    tree.write(path)
    server = subprocess.Popen([os.path.join(ROOT, 'start.sh'), site, str(PORT)], start_new_session=True,
                              stdout=subprocess.DEVNULL)
    deadline = time.time() + 120
    while marker not in fetch('?NewAdmin=1')[1]:
        if time.time() > deadline:
            raise AssertionError('the site did not start')
        time.sleep(1)
    return marker


def db(sql, *args):
    with sqlite3.connect(os.path.join(site, 'App_Data', 'DS.db')) as connection:
        return connection.execute(sql, args).fetchall()


class SettingsPageTest(unittest.TestCase):
    def setUp(self):
        for table in ('CustomSettings', 'ProcessorSettings', 'ServiceSettings', 'GeneralSettings', 'Logs'):
            db('DELETE FROM ' + table)

    def test_page_shows_current_settings(self):
        code = configure(MaintenanceMode='true', RestrictDataSources='["sales"]', QuickResponsesProtection='locked',
                         Administrator='boss@example.org', AutoImportEnabled='multiple', CacheMetadata='true',
                         AutoImportSaved='true', LoginWithProvider='true', MasksEnabled='true', AutoRefreshQueryData='true',
                         EnableTitleLogo='true', LogoEnable='true', ExportAutoDownload='true', AuthenticationlessResources='true',
                         EmailSender='from@example.org', EmailReplyTo='reply@example.org', SmtpServer='mail.example.org',
                         SmtpPort='2525', SmtpSSL='true', SmtpUsername='mailer', SmtpPassword='secret',
                         EmailConfirmation='true,Welcome [UI]', EmailConfirmationSubject='Welcome',
                         LoginUsernameField='', TitleLogo='/logos/title.png', DialogLogo='')
        status, page = fetch()
        self.assertEqual(status, 200)
        on = ('MaintenanceMode', 'AutoImportSaved', 'LoginWithProvider', 'MasksEnabled', 'AutoRefreshQueryData', 'EnableTitleLogo',
              'LogoEnable', 'ExportAutoDownload', 'AuthenticationlessResources', 'EmailEnableSSL', 'SmtpEmailConfirmation')
        expected = dict({name: 'on' for name in on}, DataSourceRestrictions='["sales"]', QuickResponsesProtection='locked',
                        Administrator='boss@example.org', OriginalAdministrator='boss@example.org',
                        AutoImportQueryString='Multiple', MetadataCacheDropdown='enabled', EmailSender='from@example.org',
                        EmailReplyTo='reply@example.org', SmtpServer='mail.example.org', SmtpPort='2525',
                        EmailAuthentication='mailer', EmailAuthenticationPassword='secret',
                        SmtpEmailConfirmationSubject='Welcome', HiddenUsageTrackingCode=code)
        fields = Form(page).fields
        self.assertEqual({k: fields.get(k) for k in expected}, expected)
        self.assertIn('name="RadEditorDynamicField"', page)
        self.assertIn('src="/logos/title.png"', page)
        self.assertIn('id="DialogLogoPreviewImage" src="../../images/noimage.png"', page)
        self.assertEqual(urllib.request.urlopen(URL.replace('Default.aspx', 'images/noimage.png')).status, 200)
        fields = Form(fetch('?NewAdmin=1')[1]).fields
        self.assertEqual((fields['Administrator'], fields['SmtpServer'], fields.get('EmailEnableSSL')), ('', '', None))

    def test_drop_downs_map_settings(self):
        for auto, cache, shown in [('true', 'TRUE', ('Basic', 'enabled')), ('Basic', 'MetaTempTables', ('Basic', 'MetaTempTables')),
                                   ('False', 'False', ('Off', 'disabled'))]:
            with self.subTest(auto=auto, cache=cache):
                configure(AutoImportEnabled=auto, CacheMetadata=cache)
                fields = Form(fetch()[1]).fields
                self.assertEqual((fields['AutoImportQueryString'], fields['MetadataCacheDropdown']), shown)

    def test_confirmation_body_without_ui_element_is_an_error(self):
        configure(EmailConfirmation='true,Welcome aboard')
        status, page = fetch()
        self.assertEqual(status, 500)
        self.assertIn('was not found in the Email Confirmation email body', page)

    def test_blank_host_name_is_listed_in_validation_summary(self):
        configure()
        status, page = post('SaveButton', SmtpServer='')
        summary = re.search(r'id="ValidationSummary1".*?</div>', page, re.S).group()
        self.assertIn('Host Name must not be blank.', summary)

    def test_save_writes_settings_that_the_next_load_shows(self):
        configure(MaintenanceMode='false', ErrorEmail='ops@example.org')
        checked = ('MaintenanceMode', 'AutoImportSaved', 'LoginWithProvider', 'MasksEnabled', 'AutoRefreshQueryData',
                   'EnableTitleLogo', 'LogoEnable', 'ExportAutoDownload', 'AuthenticationlessResources')
        status, _ = post('SaveButton', DataSourceRestrictions='["hr"]', QuickResponsesProtection='closed',
                         Administrator='new@example.org', AutoImportQueryString='Multiple',
                         MetadataCacheDropdown='enabled', **{name: 'on' for name in checked})
        self.assertEqual(status, 200)
        saved = settings()
        expected = dict({name: 'True' for name in checked}, MaintenanceMode='true', RestrictDataSources='["hr"]',
                        QuickResponsesProtection='closed', Administrator='new@example.org', AutoImportEnabled='Multiple',
                        CacheMetadata='enabled', ErrorEmail='', ErrorEmail2='', ErrorEmail3='')
        self.assertEqual({k: saved.get(k) for k in expected}, expected)
        fields = Form(fetch()[1]).fields
        self.assertEqual([fields.get(k) for k in ('MaintenanceMode', 'Administrator', 'AutoImportQueryString', 'MetadataCacheDropdown')],
                         ['on', 'new@example.org', 'Multiple', 'enabled'])

    def test_save_and_close_saves_and_closes_the_dialog(self):
        configure()
        status, page = post('SaveCloseButton', Administrator='closer@example.org')
        self.assertEqual(status, 200)
        self.assertIn('Sys.Application.add_load(CloseModal);', page)
        self.assertEqual(settings()['Administrator'], 'closer@example.org')

    def test_maintenance_mode_is_written_false_only_when_it_was_true(self):
        for before, after in [('true', 'false'), (None, None)]:
            with self.subTest(before=before):
                configure(MaintenanceMode=before)
                post('SaveButton', MaintenanceMode=None)
                self.assertEqual(settings().get('MaintenanceMode'), after)

    def test_empty_restrictions_and_protection_get_defaults(self):
        configure()
        post('SaveButton', DataSourceRestrictions='', QuickResponsesProtection='')
        saved = settings()
        self.assertEqual((saved['RestrictDataSources'], saved['QuickResponsesProtection']), ('[]', 'open'))

    def test_save_stores_custom_settings_by_class(self):
        configure()
        db("INSERT INTO CustomSettings VALUES ('Engine', 'Processor', 'fast', 0), ('Feed', 'Service', 'hourly', 1),"
           " ('Theme', 'Appearance', 'dark', 0)")
        db("INSERT INTO ProcessorSettings VALUES ('Engine', 'slow', 0)")
        self.assertEqual(post('SaveButton')[0], 200)
        self.assertEqual(db('SELECT * FROM ProcessorSettings'), [('Engine', 'fast', 0)])
        self.assertEqual(db('SELECT * FROM ServiceSettings'), [('Feed', 'hourly', 1)])
        self.assertEqual(db('SELECT * FROM GeneralSettings ORDER BY SettingName'), [('Impersonate', 'False', 0), ('Theme', 'dark', 0)])
        logs = [m for m, in db('SELECT Message FROM Logs ORDER BY LogId')]
        self.assertEqual([m.split(': ')[0] for m in logs], ['Current identity', 'APP pool identity'])

    def test_failure_in_save_is_logged_and_answered(self):
        configure()
        db("INSERT INTO CustomSettings VALUES ('Secret', 'Processor', 'hidden', 1)")
        status, page = post('SaveButton')
        self.assertEqual(status, 500)
        self.assertIn('Object reference not set', page)
        source, message, url = db("SELECT Source, Message, Url FROM Logs WHERE Source IS NOT NULL")[0]
        self.assertEqual(source, 'DS.BasePage')
        self.assertIn('Object reference not set', message)
        self.assertEqual(url, URL)


if __name__ == '__main__':
    unittest.main()
