-- The open_hack database for MariaDB: three tables and the nine procedures that DAOcategorias,
-- DAOempresas and DAOsucursales call. db.sh loads it; each load leaves a fresh database.
DROP DATABASE IF EXISTS open_hack;
CREATE DATABASE open_hack CHARACTER SET utf8mb4;
USE open_hack;

CREATE TABLE categorias (
    id SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL
);

CREATE TABLE empresas (
    id SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL,
    idcategoria SMALLINT NOT NULL,
    FOREIGN KEY (idcategoria) REFERENCES categorias (id)
);

CREATE TABLE sucursales (
    id SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL,
    idempresa SMALLINT NOT NULL,
    FOREIGN KEY (idempresa) REFERENCES empresas (id)
);

DELIMITER //

-- Counts for a name filter: rows whose nombre contains p_txt0 (a NULL or empty p_txt0 matches
-- all), all rows, and pages of 10 filtered rows, rounded up.
CREATE PROCEDURE wCAT_obtCategoriasT(IN p_txt0 VARCHAR(100))
BEGIN
    SELECT COUNT(*) AS filtrostotales, (SELECT COUNT(*) FROM categorias) AS registrostotales,
        (COUNT(*) + 9) DIV 10 AS paginastotales
    FROM categorias WHERE p_txt0 IS NULL OR INSTR(nombre, p_txt0) > 0;
END //

CREATE PROCEDURE wCAT_obtEmpresasT(IN p_txt0 VARCHAR(100))
BEGIN
    SELECT COUNT(*) AS filtrostotales, (SELECT COUNT(*) FROM empresas) AS registrostotales,
        (COUNT(*) + 9) DIV 10 AS paginastotales
    FROM empresas WHERE p_txt0 IS NULL OR INSTR(nombre, p_txt0) > 0;
END //

CREATE PROCEDURE wCAT_obtSucursalesT(IN p_txt0 VARCHAR(100))
BEGIN
    SELECT COUNT(*) AS filtrostotales, (SELECT COUNT(*) FROM sucursales) AS registrostotales,
        (COUNT(*) + 9) DIV 10 AS paginastotales
    FROM sucursales WHERE p_txt0 IS NULL OR INSTR(nombre, p_txt0) > 0;
END //

-- Inserts return one row whose id is the new id.
CREATE PROCEDURE wCAT_insCategorias(IN p_txt0 VARCHAR(100))
BEGIN
    INSERT INTO categorias (nombre) VALUES (p_txt0);
    SELECT LAST_INSERT_ID() AS id;
END //

CREATE PROCEDURE wCAT_insEmpresas(IN p_txt0 VARCHAR(100), IN p_txt1 SMALLINT)
BEGIN
    INSERT INTO empresas (nombre, idcategoria) VALUES (p_txt0, p_txt1);
    SELECT LAST_INSERT_ID() AS id;
END //

CREATE PROCEDURE wCAT_insSucursales(IN p_txt0 VARCHAR(100), IN p_txt1 SMALLINT)
BEGIN
    INSERT INTO sucursales (nombre, idempresa) VALUES (p_txt0, p_txt1);
    SELECT LAST_INSERT_ID() AS id;
END //

-- Changes return one row whose id is p_id when that row exists, and no row when it does not.
CREATE PROCEDURE wCAT_modCategorias(IN p_txt0 VARCHAR(100), IN p_id SMALLINT)
BEGIN
    UPDATE categorias SET nombre = p_txt0 WHERE id = p_id;
    SELECT id FROM categorias WHERE id = p_id;
END //

CREATE PROCEDURE wCAT_modEmpresas(IN p_txt0 VARCHAR(100), IN p_txt1 SMALLINT, IN p_id SMALLINT)
BEGIN
    UPDATE empresas SET nombre = p_txt0, idcategoria = p_txt1 WHERE id = p_id;
    SELECT id FROM empresas WHERE id = p_id;
END //

CREATE PROCEDURE wCAT_modSucursales(IN p_txt0 VARCHAR(100), IN p_txt1 SMALLINT, IN p_id SMALLINT)
BEGIN
    UPDATE sucursales SET nombre = p_txt0, idempresa = p_txt1 WHERE id = p_id;
    SELECT id FROM sucursales WHERE id = p_id;
END //

DELIMITER ;
