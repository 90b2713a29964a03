<?php
// Part of the shop server stand-in (see an_inv.php): the shop's data and the request, shared by
// an_inv.php and stockapi.php. The data is a copy of seed.json at ESHOP_DATA, else in the temp
// folder, so that a run changes no tracked file.

function data_path()
{
    return getenv('ESHOP_DATA') ?: sys_get_temp_dir() . '/eshop_data.json';
}

function load_data()
{
    if (!file_exists(data_path())) {
        copy(__DIR__ . '/seed.json', data_path());
    }
    return json_decode(file_get_contents(data_path()), true);
}

function save_data($db)
{
    file_put_contents(data_path(), json_encode($db, JSON_PRETTY_PRINT | JSON_UNESCAPED_UNICODE));
}

// The body is raw XML although the client declares form data; a body that does not parse ends
// the request with a short error text.
function read_request()
{
    libxml_use_internal_errors(true);
    $request = simplexml_load_string(file_get_contents('php://input'));
    if ($request === false) {
        exit('Invalid request');
    }
    return $request;
}
