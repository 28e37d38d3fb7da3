-- advAboUsu: the insurance data of each case (insurer, policy, claim, holder, driver, plate), one line per insurer, keyed by case and line.
CREATE TABLE [dbo].[seguros] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [ciaseguros] nvarchar(255) NULL,
    [ciatelefono] nvarchar(255) NULL,
    [ciadireccion] nvarchar(255) NULL,
    [ciareclamacion] nvarchar(255) NULL,
    [tomador] nvarchar(255) NULL,
    [propietario] nvarchar(255) NULL,
    [asegurado] nvarchar(255) NULL,
    [conductor] nvarchar(255) NULL,
    [numpoliza] nvarchar(255) NULL,
    [numsiniestro] nvarchar(255) NULL,
    [matricula] nvarchar(255) NULL,
    [observaciones] nvarchar(max) NULL,
    [tramitador] nvarchar(255) NULL,
    [ciapropia] smallint NULL,
    CONSTRAINT [PK_seguros] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
